/*
 * Rate-limits pistol fire: holding the left mouse button with ammo left in the parent Player_Inf
 * casts a forward ray and draws it for debugging, at most once per interval seconds.
 */
using UnityEngine;

public class Pistol_shoot : MonoBehaviour
{
    public float interval = 0.5f;
    /// <summary>
    /// Starts high so the first shot is never blocked by the interval.
    /// </summary>
    private float time = 100f;
    private Player_Inf ammoinf;

    void Start()
    {
        ammoinf = GetComponentInParent<Player_Inf>();
    }
    void Update()
    {
        time += Time.deltaTime;

        Ray ray = new Ray(transform.position, transform.forward);

        if (Input.GetKey(KeyCode.Mouse0) && time >= interval && ammoinf.pistol_ammo > 0)
        {
            Debug.DrawRay(ray.origin, ray.direction * 10, Color.red, 5.0f);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawRay(ray.origin, ray.direction * 10, Color.red, 5.0f);
            }
            time = 0f;
        }
    }
}
