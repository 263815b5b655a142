using UnityEngine;

/// <summary>
/// Raises the pillar to topPosition as soon as it is enabled, then shows the button.
/// </summary>
public class Stage1_1gimic : MonoBehaviour
{
    public Transform pillarModel;
    public GameObject bottonCl;
    public float topPosition;
    public float openSpeed;
    private bool shouldPush;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The button appears on the frame the pillar reaches the top; after that this block stops
        // running.
        if (pillarModel.position.y != topPosition)
        {
            pillarModel.position = Vector3.MoveTowards(pillarModel.position, new Vector3(pillarModel.position.x, topPosition, pillarModel.position.z), openSpeed * Time.deltaTime);
            if (pillarModel.position.y == topPosition)
            {
                bottonCl.SetActive(true);
            }
        }
    }
}
