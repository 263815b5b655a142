using UnityEngine;

/// <summary>
/// Breakable sphere; destroying it sets the static BOOM flag that the score screen reads.
/// </summary>
public class Breaker : MonoBehaviour
{
    public float destroytime;
    public Animator anim;
    public int hp;

    public GameObject goScore;
    /// <summary>
    /// Static, so once set it stays true for later scenes and the score screen, until Title.Start
    /// clears it for a new game.
    /// </summary>
    public static bool BOOM;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void Destory(int damageAmount)
    {
        hp -= damageAmount;
        // Only the hit that takes hp to 0 breaks it; later hits during destroytime do nothing.
        if(hp <= 0 && hp + damageAmount > 0)
        {
            anim.SetTrigger("destroy");
            BOOM = true;
            Instantiate(goScore,this.transform.position,this.transform.rotation);
            // The delay lets the destroy animation play before the object is removed.
            Destroy(gameObject,destroytime);
        }
    }
}
