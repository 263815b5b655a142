using UnityEngine;

public class matoD : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Public so other objects can remove this one by a call.
    /// </summary>
    public void DestroyMato()
    {
        Destroy(gameObject);
    }
}
