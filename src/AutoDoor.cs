/*
 * Opens a door when the player is inside the trigger and holds Space, then closes it again after a
 * delay. OnTriggerStay only sets shouldOpen. Update moves the door model each frame toward
 * topPosition or lessPosition at openSpeed units per second. When the door reaches the top, the
 * blocking collider is turned off and CloseDoor is scheduled after closeTime. When it reaches the
 * bottom, the collider is turned back on.
 */
using UnityEngine;

public class AutoDoor : MonoBehaviour
{
    public Transform doorModel;
    public GameObject colDoor;
    public float topPosition, lessPosition;//扉の上昇　ドアが開いたとき/ドアが閉じたとき
    bool shouldOpen = false;//チェック用bool
    public float closeTime, openSpeed;//ドア開放後 自動で閉じるまでの時間

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (shouldOpen && doorModel.position.y != topPosition)
        {
            doorModel.position = Vector3.MoveTowards(doorModel.position, new Vector3(doorModel.position.x, topPosition, doorModel.position.z), openSpeed * Time.deltaTime);
            // The exact comparison can succeed because MoveTowards returns the target itself once
            // it is within one step, so the Invoke is scheduled only once.
            if (doorModel.position.y == topPosition)
            {
                colDoor.SetActive(false);
                Invoke("CloseDoor", closeTime);
            }
        }
        else if (!shouldOpen && doorModel.position.y != lessPosition)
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
        if (other.tag == "Player"&&Input.GetKey(KeyCode.Space))
        {
            // The open sound plays only when shouldOpen changes from false to true, not on every
            // frame that Space is held.
            if (!shouldOpen)
            {
                AudioController.instance.PlayDoorOpen();
            }
            shouldOpen = true;
        }
    }

    public void CloseDoor()
    {
        AudioController.instance.PlayDoorClose();
        shouldOpen = false;
    }
}
