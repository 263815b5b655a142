using UnityEngine;

public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// SerializeField has no effect on static fields; these are not shown in the Inspector.
    /// </summary>
    [SerializeField] public static int minute = 0;
    [SerializeField] public static float seconds = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        seconds += Time.deltaTime;
        // Carries the overflow: 60.3 seconds becomes minute+1 and 0.3 seconds.
        if(seconds >= 60)
        {
            minute++;
            seconds -= 60;
        }
    }
}
