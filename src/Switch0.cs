using UnityEngine;
using UnityEngine.SceneManagement;

public class Switch0 : MonoBehaviour
{
    bool count = false;
    public GameObject red, green;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerStay(Collider other)
    {
        // Trigger fires every frame while the player stands inside, so the count flag lets Space
        // load the stage only once.
        if (other.tag == "Player"　&& Input.GetKey(KeyCode.Space)&&!count)
        {
            Debug.Log("tap");
            count = true;
            AudioController.instance.PlaySwitch();
            red.SetActive(false);
            green.SetActive(true);
            // One second delay lets the switch sound play and the green light show before the
            // scene changes.
            Invoke("Processing", 1f);
        }
    }

    void Processing()
    {
        SceneManager.LoadScene("New_Stage1a");
    }
}
