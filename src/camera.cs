/*
 * Turns the camera with the mouse, accumulating yaw and clamped pitch targets and easing the
 * actual rotation toward them with SmoothDamp over delay seconds.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    [SerializeField] [Range(1, 10)] public float sensitivity_x = 1;
    [SerializeField] [Range(1, 10)] public float sensitivity_y = 1;


    private int updown = 65;
  

    [SerializeField] [Range(0, 1)] public float delay;
    float now_x;
    float now_y;
    float increase_x;
    float increase_y;
    float nowspeed;
    float nowspeed_y;

    // Update is called once per frame
    void Update()
    {
        increase_x += Input.GetAxis("Mouse X") * sensitivity_x;
        // The pitch target stays within ±65 degrees; e.g. at 60 with sensitivity 1 and a Mouse Y
        // of -10 it becomes 65, not 70.
        increase_y = Mathf.Clamp(increase_y - Input.GetAxis("Mouse Y") * sensitivity_y, -updown, updown);

        now_x = Mathf.SmoothDamp(now_x, increase_x, ref nowspeed, delay);
        // Each axis keeps its own smoothing velocity.
        now_y = Mathf.SmoothDamp(now_y, increase_y, ref nowspeed_y, delay);
        transform.rotation = Quaternion.Euler(now_y, now_x, 0);
    }
}
