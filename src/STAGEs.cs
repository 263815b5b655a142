using UnityEngine;
using UnityEngine.SceneManagement;

public class STAGEs : MonoBehaviour
{
    public GameObject red;
    public GameObject green;
    private bool playerInside;

    /// <summary>
    /// Space is read here, every frame, because trigger callbacks run on the physics step and
    /// could miss a press. No once-only guard, so pressing again within the 1 s delay schedules
    /// another LoadScene.
    /// </summary>
    void Update()
    {
        if (playerInside && Input.GetKeyDown(KeyCode.Space))
        {
            AudioController.instance.PlaySwitch();
            red.SetActive(false);
            green.SetActive(true);
            Invoke("Processing", 1);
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
    private void Processing()
    {
        SceneManager.LoadScene("New_Stage2");
    }
}
