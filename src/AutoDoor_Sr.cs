/*
 * Slides a Rigidbody door along its force direction when a Player-tagged collider stays in its
 * trigger, and after close_time seconds pushes it back. Update stops it once z is back at or past
 * the start. touch_f blocks new pushes until door_close runs.
 */
using UnityEngine;

public class AutoDoor_Sr : MonoBehaviour
{
    public float close_time = 3;
    public Vector3 force = new Vector3(0,0,-5);
    private Rigidbody rb;
    private bool touch_f;
    private float mass;
    private Vector3 O_pos;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        mass = rb.mass;
        O_pos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.z >= O_pos.z)
        {
            rb.velocity = Vector3.zero;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(!touch_f && other.gameObject.tag == "Player")
        {
            touch_f = true;
            // Impulse of mass times force changes velocity by exactly force, so the default sends
            // the door off at 5 units/s toward -z.
            rb.AddForce(mass*force,ForceMode.Impulse);
            Invoke("door_close", close_time);
        }
    }
    private void door_close()
    {
        touch_f = false;
        if(transform.position.z < O_pos.z)
        {
            rb.AddForce(-mass * force, ForceMode.Impulse);
        }
    }
}
