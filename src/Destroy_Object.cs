using UnityEngine;

public class Destroy_Object : MonoBehaviour
{
    public float DestroyTime;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Calling this every frame schedules repeated destroys; the object still goes after
        // DestroyTime seconds.
        Destroy(gameObject, DestroyTime);
    }
}
