using UnityEngine;
using UnityEngine.SceneManagement;

public class Switch : MonoBehaviour
{
    /// <summary>
    /// Set to true and never cleared, so the switch works only once per scene load.
    /// </summary>
    private bool count;
    public GameObject red;
    public GameObject green;
    // Start is called before the first frame update
    void Start()
    {
    }
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        // Holding Space is enough here (GetKey), unlike AutoDoorx and STAGEs, which need a fresh
        // press.
        if (other.tag == "Player" && Input.GetKey(KeyCode.Space) && !count)
        {
            Debug.Log("tap");
            count = true;
            AudioController.instance.PlaySwitch();
            red.SetActive(false);
            green.SetActive(true);
            // The 1 s delay lets the switch sound and the colour change show before the scene
            // changes.
            Invoke("Processing", 1);
        }
    }
    private void Processing()
    {
        SceneManager.LoadScene("New_Stage1_1");
    }
}
