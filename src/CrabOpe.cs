/*
 * Moves a crab straight at the player while within playerRange, and once TakeDamage drives health
 * to zero or below it counts a kill, spawns the EnemyDead effect and destroys itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class CrabOpe : MonoBehaviour
{
    public int health = 4;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;

    void Update()
    {
        if (Vector3.Distance(transform.position,DOOMoperate.instans.transform.position) < playerRange)
        {
            Vector3 playerDirection = DOOMoperate.instans.transform.position - transform.position;
            TheRB.velocity = playerDirection.normalized * moveSpeed;
        }
        else
        {
            // Outside range the crab stops instead of drifting on its last velocity.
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
