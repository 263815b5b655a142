using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Sets the NavMesh destination to the target every frame, so the path follows a moving target.
/// </summary>
public class Chase : MonoBehaviour
{
    public GameObject target;
    NavMeshAgent agent;

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Requires a NavMeshAgent on this object and a target set in the inspector.
        agent.destination = target.transform.position;
    }

}
