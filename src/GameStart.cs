using UnityEngine;

public class GameStart : MonoBehaviour
{
    public GameObject spoon;
    public GameObject  boss;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each player entry schedules another boss activation 20 s later.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            spoon.SetActive(true);
            Invoke("ResurrectionBoss" ,20);
        }
    }
    private void ResurrectionBoss()
    {
        boss.SetActive(true);
        // Cancels any other pending activations from repeated entries.
        CancelInvoke();
    }
}
