/*
 * Fires a hitscan shot from the screen centre on each left-click while Myammo is positive,
 * spawning BulletImpact at the hit point, spending one round and triggering the gun animation
 * whether or not anything was hit.
 */
using UnityEngine;

public class Shoot_test : MonoBehaviour
{

    public Camera viewCam;
    public GameObject BulletImpact;
    public int Myammo;
    public Animator Gunanim;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if(Myammo > 0)
            {
                RaycastHit hit;
                if(Physics.Raycast(viewCam.ViewportPointToRay(new Vector3(.5f, .5f, 0)), out hit))
                {
                    Instantiate(BulletImpact, hit.point, transform.rotation);
                }
                else
                {
                    Debug.Log("I'm looking at nothing");
                }

                Myammo = Myammo -1;
                Gunanim.SetTrigger("shoot");
            }        
        }
     
    }
}
