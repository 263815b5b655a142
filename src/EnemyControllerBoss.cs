/*
 * Chases the player within playerRange and plays a roar on every hit; at zero health it counts a
 * kill and spawns both the EnemyDead effect and the nextstage prefab where the boss stood before
 * destroying itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyControllerBoss : MonoBehaviour
{
    public int health = 3;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;
    public GameObject nextstage;

    void Start()
    {
        
    }

    void Update()
    {
        if (Vector3.Distance(transform.position,DOOMoperate.instans.transform.position) < playerRange)
        {
          
            Vector3 playerDirection = DOOMoperate.instans.transform.position - transform.position;
            TheRB.velocity = playerDirection.normalized * moveSpeed;
        }
        else
        {
            TheRB.velocity = Vector2.zero;
        }
    }

    public void TakeDamage(int damageAmount)
    {
        // The sound plays before the health check, so the killing blow also roars.
        AudioController.instance.PlayLion();
        
        health -= damageAmount;
        if (health <= 0)
        {
            StageLooker.kill++;
            // Defeated
            Instantiate(EnemyDead, transform.position, transform.rotation);
            Instantiate(nextstage,transform.position,transform.rotation);
            Destroy(gameObject);
            
        }
    }
}
