using UnityEngine;
/// <summary>
/// On player entry, turns on the stage's spawner, two lamas and the pillar.
/// </summary>
public class Stage1_1Start : MonoBehaviour
{
    public GameObject spoon;
    public GameObject lama1;
    public GameObject lama2;
    public GameObject pillar;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            spoon.SetActive(true);
            lama1.SetActive(true);
            lama2.SetActive(true);
            pillar.SetActive(true);
        }
    }
}
