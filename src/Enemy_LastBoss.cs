/*
 * Runs the last boss: within playerRange it chases the player and, if shouldShoot is set, fires
 * bullets from firePoint every fireRate seconds. When TakeDamage brings health to zero it plays
 * its death sound, counts a kill, spawns EnemyDead and activates the existing nextstage object
 * rather than instantiating one.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy_LastBoss : MonoBehaviour
{
    public GameObject nextstage;    
    public GameObject EnemyDead;
    public int health = 3;
    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;

    public bool shouldShoot;

    public float fireRate = 0.5f;
    /// <summary>
    /// Counts down only while the player is in range; zero at start means the first shot fires
    /// immediately.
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
            AudioController.instance.PlayLastBoss();
            StageLooker.kill++;
            // Defeated
            Instantiate(EnemyDead, transform.position, transform.rotation);
            // nextstage must reference an object in the scene, since it is switched on, not
            // cloned.
            nextstage.SetActive(true);
            Destroy(gameObject);
        }
    }
}
