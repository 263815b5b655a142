/*
 * Moves a rabbit at moveSpeed straight toward the player while closer than playerRange, holds it
 * still otherwise, and on lethal damage counts a kill, spawns EnemyDead and destroys itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class RabbitOpe : MonoBehaviour
{
    public int health = 3;
    public GameObject EnemyDead;

    public float playerRange = 10f;

    public Rigidbody TheRB;

    public float moveSpeed;
    bool count;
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
        // Health is not clamped and may go negative; any value at or below zero is lethal, e.g. 3
        // minus 5 gives -2.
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
