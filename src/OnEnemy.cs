/*
 * Activates the linked enemy when a Player-tagged collider enters, then disables itself so it
 * fires once.
 */
using UnityEngine;

public class OnEnemy : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            enemy.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
