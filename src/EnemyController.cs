/*
 * Drives a ranged enemy: each frame, if the player is within playerRange it steers the rigidbody
 * toward them and, when shouldShoot is set, fires a bullet prefab from firePoint on a fireRate
 * timer with a sound. TakeDamage counts a kill, spawns EnemyDead and destroys the enemy at zero
 * health.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour
{
    public int health = 3;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;

    public bool shouldShoot;

    public float fireRate =0.5f;
    /// <summary>
    /// Starts at zero, so the first in-range frame fires at once; after that it fires one shot per
    /// fireRate seconds, e.g. 0.5 gives two per second.
    /// </summary>
    private float shotCounter;
    public GameObject bullet;

    public Transform firePoint;
    int random;

    void Start()
    {
        Random.InitState(System.DateTime.Now.Millisecond);
    }

    void Update()
    {
        if (Vector3.Distance(transform.position,DOOMoperate.instans.transform.position) < playerRange)
        {
          
            Vector3 playerDirection = DOOMoperate.instans.transform.position - transform.position;
            TheRB.velocity = playerDirection.normalized * moveSpeed;

            if(shouldShoot)
            {
                shotCounter -= Time.deltaTime;

                if (shotCounter <= 0)
                {
                    Instantiate(bullet, firePoint.position, firePoint.rotation);
                    shotCounter = fireRate;
                    AudioController.instance.PlayCrocodile();
                }

               
            }
            
        }
        else
        {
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
