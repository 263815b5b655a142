using UnityEngine;

/// <summary>
/// Adds to the static bigAmmo count, then refreshes the UI.
/// </summary>
public class ammoPickup : MonoBehaviour
{
    public int bigAmmoAmount = 10;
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
            // No cap here; the count can exceed any maximum.
            DOOMoperate.bigAmmo += bigAmmoAmount;
            DOOMoperate.instans.ChangeBigAmmo_UI();
            
            AudioController.instance.PlayAmmoPickup();
            
            Destroy(gameObject);
        }  
    }
}
