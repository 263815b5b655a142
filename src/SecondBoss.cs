/*
 * Controls a second boss that hides itself on Start, is lifted 7 units and is switched back on by
 * Transform after transformtime seconds. Once active it chases and shoots like the other ranged
 * enemies, playing a sound with each shot. At zero health it spawns EnemyDead plus the
 * goFinalBattle prefab and is destroyed, without adding to the kill count.
 */
using UnityEngine;
using UnityEngine.AI;

public class SecondBoss : MonoBehaviour
{
    public float transformtime = 1.5f;
    public int health = 20;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;

    public bool shouldShoot;

    public float fireRate =0.5f;
    private float shotCounter;
    public GameObject bullet;

    public Transform firePoint;
    public GameObject goFinalBattle;


    void Start()
    {
        gameObject.SetActive(false);
        // Lifts the object carrying TheRB by 7 units on Y.
        TheRB.transform.position += new Vector3(0, 7, 0);
        Invoke("Transform",transformtime);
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

                // shotCounter starts at zero, so the first in-range frame fires immediately.
                if (shotCounter <= 0)
                {
                    Instantiate(bullet, firePoint.position, firePoint.rotation);
                    shotCounter = fireRate;
                    AudioController.instance.PlayLion2();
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
            // Defeated
            Instantiate(EnemyDead, transform.position, transform.rotation);
            Instantiate(goFinalBattle, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    public void Transform()
    {
        gameObject.SetActive(true);
    }
}
