/*
 * Gives a boss a delayed melee strike: while the player stays inside its trigger, half a second of
 * contact arms an attack, and attacktime seconds later a raycast of length range deals
 * damageAmount only if the first collider hit is tagged Player.
 */
using UnityEngine;
using UnityEngine.AI;

public class BossSA : MonoBehaviour
{
    public float attacktime =0.8f;
    float intime = 0.5f;
    public float range;
    Vector3 direction;
    bool shouldSA;
    public int damageAmount = 10;
    
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            intime -= Time.deltaTime;
            if (intime <= 0 && !shouldSA)
            {
                shouldSA = true;
                // Aim is fixed when the attack is armed, so a player who moves during the windup
                // can leave the ray.
                direction = DOOMoperate.instans.transform.position - transform.position;
                direction.Normalize();
                Invoke("NowSA", attacktime);
            }
        }
    }
    public void NowSA()
    {
        
        RaycastHit hit;
        if (Physics.Raycast(new Ray(transform.position, direction), out hit, range))
        {
            if (hit.transform.tag == "Player")
            {
                DOOMoperate.instans.TakeDamage(damageAmount);
            }
        }
        // Cooldown and flag reset after every strike, hit or miss.
        intime = 0.5f;
        shouldSA = false;
    }
}
