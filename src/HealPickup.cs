using UnityEngine;

/// <summary>
/// Heal pickup that spawns an effect and is consumed on contact.
/// </summary>
public class HealPickup : MonoBehaviour
{
    public int healAmount = 25;
    public GameObject healEf;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
        {
            if(other.tag == "Player")
            {
                Instantiate(healEf, transform.position, transform.rotation);
                // Any limit on health is up to AddHp.
                DOOMoperate.instans.AddHp(healAmount);

                AudioController.instance.PlayHeal();
                
                Destroy(gameObject);
            }    
        }
}
