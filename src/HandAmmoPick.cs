using UnityEngine;

/// <summary>
/// Adds to the static handAmmo count and refreshes its UI.
/// </summary>
public class HandAmmoPick : MonoBehaviour
{

     public int handAmmoAmount = 30;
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
            // Uncapped; the value is changed before the UI refresh so the display shows the new
            // total.
            DOOMoperate.handAmmo += handAmmoAmount;
            DOOMoperate.instans.ChangeHandAmmo_UI();

            AudioController.instance.PlayAmmoPickup();

            Destroy(gameObject);
        }    
    }
}
