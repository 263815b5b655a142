/*
 * Spawns one animal at its position on a repeating timer that starts after 2 s. Of seven rolls, 0
 * and 3 give a rabbit, 1 and 4 a crab, 5 and 6 a lama, and 2 a crocodile placed 0 to 6 units along
 * x and 7 back along z.
 */
using UnityEngine;

public class SpoonAnimal : MonoBehaviour
{
    private int ramdom;
    public float spoonTime;
    private int count;
    public GameObject rabbit;
    public GameObject crab;
    public GameObject lama;
    public GameObject crocodile;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("RamdomSpooneAnimal", 2, spoonTime);
    }
    private void RamdomSpooneAnimal()
    {
        // Reseeds from the current millisecond, so there are at most 1000 distinct roll sequences.
        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
        if(count == 1)
        {
            spoonTime -= 0.5f;
            count = 0;
        }
        ramdom = UnityEngine.Random.Range(0, 7);
        if (ramdom == 0 || ramdom == 3)
        {
            Instantiate(rabbit, this.transform.position, transform.rotation);
        }
        if (ramdom == 1 || ramdom == 4)
        {
            Instantiate(crab, this.transform.position, transform.rotation);
        }
        if (ramdom == 5 || ramdom == 6)
        {
            Instantiate(lama, this.transform.position, transform.rotation);
        }
        if (ramdom == 2)
        {
            // A second roll sets the crocodile's x offset, 0 to 6.
            ramdom = UnityEngine.Random.Range(0, 7);
            Instantiate(crocodile, this.transform.position + new Vector3(ramdom, 0, -7), transform.rotation);
            spoonTime += 0.5f;
            count = 1;
        }
    }
}
