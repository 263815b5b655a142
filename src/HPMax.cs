using UnityEngine;

/// <summary>
/// Empty component; HpMax holds the starting values.
/// </summary>
public class HPMax : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
