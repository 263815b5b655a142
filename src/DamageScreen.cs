/*
 * Hides its own object 0.8 s after OnDamageScreen is called. count stays 1 while a hide is
 * pending, so extra hits in that window neither add a hide nor extend the timer.
 */
using UnityEngine;

public class DamageScreen : MonoBehaviour
{
    public static DamageScreen instance;
    private int count;
    private void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnDamageScreen()
    {
        if (count == 0)
        {
            Invoke("OffDamageScreen", 0.8f);
            count += 1;
        }
    }
    public void OffDamageScreen()
    {
        if (count == 1)
        {
            gameObject.SetActive(false);
            count -= 1;
        }
    }
}
