/*
 * Chases the player inside playerRange and, when shouldShoot is set, spawns a bullet from
 * firePoint whenever its countdown runs out; at zero health it counts a kill, leaves an EnemyDead
 * effect and is destroyed.
 */
using UnityEngine;
using UnityEngine.AI;

public class LamaOpe : MonoBehaviour
{
    public int health = 3;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;

    public bool shouldShoot;

    public float fireRate =0.5f;
    private float shotCounter;
    public GameObject bullet;

    public Transform firePoint;

    void Update()
    {
        if (Vector3.Distance(transform.position,DOOMoperate.instans.transform.position) < playerRange)
        {
          
            Vector3 playerDirection = DOOMoperate.instans.transform.position - transform.position;
            TheRB.velocity = playerDirection.normalized * moveSpeed;

            if(shouldShoot)
            {
                // Time only elapses here while in range, so leaving range pauses the countdown
                // rather than resetting it.
                shotCounter -= Time.deltaTime;

                if (shotCounter <= 0)
                {
                    Instantiate(bullet, firePoint.position, firePoint.rotation);
                    shotCounter = fireRate;
                }

               
            }
            
        }
        else
        {
            // Vector2.zero converts to a zero Vector3, clearing all velocity, vertical too.
            TheRB.velocity = Vector2.zero;
        }
    }

    public void TakeDamage(int damageAmount)
    {
        health -= damageAmount;
        if (health <= 0)
        {
            StageLooker.kill++;
            // Defeated
            Instantiate(EnemyDead, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
