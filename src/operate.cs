/*
 * Moves the object along its own forward and right axes with W, A, S and D, speed units per frame
 * held; opposite keys cancel and combinations add.
 */
using UnityEngine;

public class operate : MonoBehaviour
{
    [SerializeField] [Range(0.1f, 1)] public float speed = 0.1f;

    void Update()
    {
        if (Input.GetKey("w"))
        {
            transform.position += transform.forward * speed;
        }
        if (Input.GetKey("s"))
        {
            transform.position -= transform.forward * speed;
        }
        if (Input.GetKey("d"))
        {
            transform.position += transform.right * speed;
        }
        if (Input.GetKey("a"))
        {
            transform.position -= transform.right * speed;
        }
    }
}
