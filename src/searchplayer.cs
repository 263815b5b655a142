using UnityEngine;

/// <summary>
/// Sets search to 1 when the player is seen and the parent enemy has not yet discovered them.
/// </summary>
public class searchplayer : MonoBehaviour
{
    public int search = 0;
    private GameObject enemy;
    private EnemyInf enemyact;

    void Start()
    {
        enemyact = GetComponentInParent<EnemyInf>();
    }

    void OnTriggerStay(Collider coll)
    {
        // Tags are case sensitive: the player is tagged "Player".
        if (coll.tag == ("Player") && enemyact.discovery == false)
        {
            search = 1;
        }
    }
}
