/*
 * Holds the player's health, armor value, ammo counts and their caps, and raises the death flag
 * once HP drops to zero or below.
 */
using UnityEngine;

public class Player_Inf : MonoBehaviour
{
    public int HP = 100;
    public int defens = 0;
    public int HPMAX = 200;
    
    public int pistol_ammo = 20;
    public int shotgun_ammo = 0;

    public int pistol_ammo_MAX = 200;
    public int shotgun_ammo_MAX = 50;

    public bool death = false;

    // Update is called once per frame
    void Update()
    {
        if(HP <= 0)
        {
            death = true;
        }
    }
}
