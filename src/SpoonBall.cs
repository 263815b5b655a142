using UnityEngine;

/// <summary>
/// Target that breaks when hp reaches 0 or below.
/// </summary>
public class SpoonBall : MonoBehaviour
{
    public int hp;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void TakeDamage(int damageAmount)
    {
        hp -= damageAmount;
        if (hp <= 0)
        {
            AudioController.instance.PlaySpoonBreak();
            // Destroy only takes effect at the end of the frame, so further hits in the same frame
            // can play the break sound again.
            Destroy(gameObject);
        }
    }
}
