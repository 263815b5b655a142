/*
 * Tracks an enemy's death flag and, the first time a child searchplayer reports the player,
 * toggles the NavMeshAgent once; discovery is never cleared.
 */
using UnityEngine;
using UnityEngine.AI;
public class EnemyInf : MonoBehaviour
{
    public int HP;
    public int attac;
    public bool discovery = false;
    public bool death = false;
    private searchplayer disinf;
    private NavMeshAgent Agent;
    int count = 0;
    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
        disinf = GetComponentInChildren<searchplayer>();
    }  
    void Update()
    {
        if(HP <= 0)
        {
            death = true;
        }
        if (disinf.search == 1)
        {
            discovery = true;
        }

        // count caps the toggle at one, so the agent does not flip every frame.
        if (discovery && count != 1)
        {
            Agent.enabled = !Agent.enabled;
            count += 1;
        }
    }
}
