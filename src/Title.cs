using UnityEngine;

public class Title : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resets run totals so a new game starts counting from zero.
        StageLooker.kill = 0;
        StageLooker.death = 0;
        TimeManager.seconds = 0;
        TimeManager.minute = 0;
        Breaker.BOOM = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
