/*
 * Lets a lion lunge at the player: accumulated contact time in the trigger arms a strike, and
 * NowSA, run attacktime seconds later, casts one ray of length range along the aim taken when the
 * strike was armed.
 */
using UnityEngine;
using UnityEngine.AI;

public class LionSA : MonoBehaviour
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
                direction = DOOMoperate.instans.transform.position - transform.position;
                direction.Normalize();
                Invoke("NowSA", attacktime);
            }
        }
    }
    public void NowSA()
    {
        Debug.DrawLine(transform.position, direction * range, Color.red);
        
        RaycastHit hit;
        // Only the first collider along the ray counts, so a wall between lion and player blocks
        // the damage.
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
