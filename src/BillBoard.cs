/*
 * Turns the object each frame to face the DOOMoperate instance at its own height, so it turns only
 * around the vertical axis.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
    private SpriteRenderer theSR;
    private Vector3 lookUp;
    void Start()
    {
        theSR = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        lookUp = DOOMoperate.instans.transform.position;
        lookUp.y = this.gameObject.transform.position.y;
        transform.LookAt(lookUp, Vector3.up);
    }
}
