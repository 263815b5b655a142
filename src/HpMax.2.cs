/*
 * At scene start, copies the health, armor and ammo values set in the Inspector into DOOMoperate's
 * static fields, calls AddHp and AddArmor with zero, and then destroys itself.
 */
using UnityEngine;

public class HpMax : MonoBehaviour
{
    public int setHP;
    public int setArmor;
    public int setBigAmmo;
    public int setHandAmmo;

    void Start()
    {
        DOOMoperate.hp = setHP;
        DOOMoperate.armor = setArmor;
        DOOMoperate.instans.AddHp(0);
        DOOMoperate.instans.AddArmor(0);
        DOOMoperate.bigAmmo = setBigAmmo;
        DOOMoperate.handAmmo = setHandAmmo;
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
