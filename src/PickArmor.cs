/*
 * Gives the player armorAmount armor with a sound when they touch this pickup, then removes it.
 */
using UnityEngine;

public class PickArmor : MonoBehaviour
{
   public int armorAmount = 30;

   private void OnTriggerEnter(Collider other) 
   {
            if(other.tag == "Player")
            {
                DOOMoperate.instans.AddArmor(armorAmount);
                AudioController.instance.PlayArmorPickup();
                Destroy(gameObject);
            }    
   }
}
