/*
 * Flies an enemy projectile at constant speed toward where the player was when it spawned,
 * damaging the player and vanishing on contact, or vanishing on a Stage collider.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float bulletSpeed = 5f;
    public int damageAmount;
    public Rigidbody theRB;
   
    Vector3 direction;
    
    void Start()
    {
        // Adding 0.3 on Y aims the shot slightly above the player's pivot.
        direction = DOOMoperate.instans.transform.position - transform.position +new Vector3 (0,0.3f,0);
        direction.Normalize();
    }

    void Update()
    {
        theRB.velocity = direction * bulletSpeed;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            DOOMoperate.instans.TakeDamage(damageAmount);
            Destroy(gameObject);
        }
        else if (other.tag == "Stage")
        {
            Destroy(gameObject);
        }


    }
}
