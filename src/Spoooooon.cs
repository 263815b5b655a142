/*
 * Every spoonTime seconds, starting after 4 s, spawns one animal at its own position. The rolls 0
 * to 5 split evenly, two each for rabbit, crab and lama.
 */
using UnityEngine;

public class Spoooooon : MonoBehaviour
{
    private int ramdom;
    public float spoonTime;
    public GameObject rabbit;
    public GameObject crab;
    public GameObject lama;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("RamdomSpooneAnimal", 4, spoonTime);
    }
    private void RamdomSpooneAnimal()
    {
        // Reseeding from the current millisecond gives at most 1000 distinct sequences.
        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
        ramdom = UnityEngine.Random.Range(0, 6);
        if (ramdom == 0 || ramdom == 3)
        {
            Instantiate(rabbit, this.transform.position, transform.rotation);
        }
        if (ramdom == 1 || ramdom == 4)
        {
            Instantiate(crab, this.transform.position, transform.rotation);
        }
        if (ramdom == 2 || ramdom == 5)
        {
            Instantiate(lama, this.transform.position, transform.rotation);
        }
    }
}
