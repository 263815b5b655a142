using UnityEngine;
using UnityEngine.SceneManagement;

public class STAGEs : MonoBehaviour
{
    public GameObject red;
    public GameObject green;

    /// <summary>
    /// No once-only guard, so pressing again within the 1 s delay schedules another LoadScene.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && Input.GetKeyDown(KeyCode.Space))
        {
            AudioController.instance.PlaySwitch();
            red.SetActive(false);
            green.SetActive(true);
            Invoke("Processing", 1);
        }
    }
    private void Processing()
    {
        SceneManager.LoadScene("New_Stage2");
    }
}
