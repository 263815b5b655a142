using UnityEngine;

/// <summary>
/// Door that slides its model to topPosition when the player presses Space in the trigger, and
/// slides back down after closeTime.
/// </summary>
public class AutoDoorx : MonoBehaviour
{
    public Transform doorModel;
    public GameObject colDoor;
    public float closeTime;
    public float topPosition;
    public float lessPosition;
    public float openSpeed;
    private bool shouldOpen;
    private bool playerInside;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Space is read here, every frame, because trigger callbacks run on the physics step and
        // could miss a press; they only keep track of whether the player is inside.
        if (playerInside && Input.GetKeyDown(KeyCode.Space))
        {
            AudioController.instance.PlayDoorOpen();
            shouldOpen = true;
        }
        // Exact float equality works here because MoveTowards lands exactly on the target once
        // within one step.
        if (shouldOpen && doorModel.position.y != topPosition)
        {
            doorModel.position = Vector3.MoveTowards(doorModel.position, new Vector3(doorModel.position.x, topPosition, doorModel.position.z), openSpeed * Time.deltaTime);
            if (doorModel.position.y == topPosition)
            {
                // The blocking collider is removed only when the door is fully open, and restored
                // only when it is fully shut.
                colDoor.SetActive(false);
                // Runs once, on the frame the door reaches the top, so only one close is scheduled
                // per opening.
                Invoke("CloseDoor", closeTime);
            }
        }
        else if (shouldOpen == false && doorModel.position.y != lessPosition)
        {
            doorModel.position = Vector3.MoveTowards(doorModel.position, new Vector3(doorModel.position.x, lessPosition, doorModel.position.z), openSpeed * Time.deltaTime);
            if (doorModel.position.y == lessPosition)
            {
                colDoor.SetActive(true);
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            playerInside = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            playerInside = false;
        }
    }
    public void CloseDoor()
    {
        AudioController.instance.PlayDoorClose();
        shouldOpen = false;
    }
}
