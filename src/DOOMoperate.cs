/*
 * Runs the first-person player: smoothed mouse look, Rigidbody movement with sprint footsteps,
 * three weapons chosen with keys 1 to 3, centre-screen raycast shots sent to target components by
 * tag, and health and armor shown in UI text. Hp, armor, ammo and sensitivity are static, so they
 * carry across scene loads and other scripts can read and write them. Other scripts reach this one
 * through instans to call TakeDamage, AddHp, AddArmor and the ammo UI methods. While hasDied or
 * TimeStoper.hasPoue is set, Update ignores every input.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;


public class DOOMoperate : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at whichever player woke last.
    /// </summary>
    public static DOOMoperate instans;

    /// <summary>
    /// Bounds that the sensitivity slider scripts copy into their sliders.
    /// </summary>
    public static float max = 5f;
    public static float min = 0.1f;
    /// <summary>
    /// Static, so it is shared by all instances and kept across scenes; the X slider writes it
    /// directly.
    /// </summary>
    [SerializeField][Range(0.1f, 5f)] public static float sensitivity_x = 1f;
    [SerializeField][Range(0.1f, 5f)] public static float sensitivity_y = 1f;

    /// <summary>
    /// Base speed; sprinting adds 3 on top, so 4 becomes 7 while left shift is held.
    /// </summary>
    [SerializeField][Range(4f, 8f)] public float runspeed = 4f;
    /// <summary>
    /// Pitch limit in degrees each way for the vertical look angle.
    /// </summary>
    private int updown = 65;
    /// <summary>
    /// 0 when no footstep is scheduled, 1 while NowPlayStep is pending.
    /// </summary>
    private int count;
    private Vector2 move;
    private bool sprinting;

    public Rigidbody theRB;

    /// <summary>
    /// Smooth time for SmoothDamp in seconds; larger values make the view lag further behind the
    /// mouse.
    /// </summary>
    [SerializeField][Range(0, 1)] public float delay;
    /// <summary>
    /// Smoothed angles actually applied to the rotation.
    /// </summary>
    private float now_x;
    private float now_y;
    /// <summary>
    /// Target angles summed from raw mouse input, which the smoothed angles chase.
    /// </summary>
    private float increase_x;
    private float increase_y;
    /// <summary>
    /// Velocity state SmoothDamp keeps between frames; it must persist, so it is a field, not a
    /// local.
    /// </summary>
    private float nowspeed;
    private float nowspeed_y;

    public Camera viewCam;


    //Gun
    public bool handGun = true;
    public GameObject BulletImpact;
    /// <summary>
    /// Random bonus of 0 to 2 added to bigAmount for a single big-gun shot.
    /// </summary>
    private int ramdom;
    /// <summary>
    /// Snapshots of the shared ammo taken in Start.
    /// </summary>
    public static int tempHandAmmo;
    public static int tempBigAmmo;

    /// <summary>
    /// Damage per hit for the hand gun, big gun and take gun.
    /// </summary>
    public int handAmount;
    public int bigAmount;
    public int takeAmount;
    /// <summary>
    /// Remaining cooldown per weapon; a shot is allowed once it reaches 0 or below.
    /// </summary>
    public float handShootTime;
    public float bigShootTime;
    public float takeShootTime;
    /// <summary>
    /// Cooldown each weapon is reset to after it fires.
    /// </summary>
    public float handCounterTime;
    public float bigCounterTime;
    public float takeCounterTime;
    /// <summary>
    /// Maximum ray distance for the take gun; the other two guns have unlimited range.
    /// </summary>
    public float takeDirection;

    public bool bigGun;
    public bool takeGun;
    /// <summary>
    /// Static initial values are applied once per run, so ammo spent in one scene stays spent in
    /// the next.
    /// </summary>
    public static int bigAmmo = 3;
    public static int handAmmo = 30;

    public GameObject handScreen;
    public GameObject bigScreen;
    public GameObject takeScreen;
    public GameObject handAmmoBox;
    public GameObject bigAmmoBox;
    public Animator handGunanim;
    public Animator Gunanim;
    public Animator TakeAnim;

    public Animator anim;

    //Player

    public int maxHp = 100;
    /// <summary>
    /// Cap applied by AddArmor.
    /// </summary>
    private int maxArmor = 200;
    public static int tempHp;
    public static int hp;
    public static int tempArmor;
    public static int armor;
    public GameObject deadscreen;
    public GameObject damageScreen;
    /// <summary>
    /// Static, so the death freeze stays in effect across a scene load until something clears it.
    /// </summary>
    public static bool hasDied;

    //UI
    public Text health_Text;
    public Text bigAmmo_Text;
    public Text handAmmo_Text;
    public Text armor_Text;
    private void Awake()
    {
        // Awake runs before any Start, so other scripts can use instans from their own Start.
        instans = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Record the shared stats as they stood when this scene began.
        tempHp = hp;
        tempArmor = armor;
        tempHandAmmo = handAmmo;
        tempBigAmmo = bigAmmo;
        // The text starts from the static values, so it shows values carried over from earlier
        // scenes.
        health_Text.text = hp.ToString() + "%";
        armor_Text.text = armor.ToString() + "%";
        handAmmo_Text.text = handAmmo.ToString();
        bigAmmo_Text.text = bigAmmo.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Skips look, movement, weapons and animation while dead or paused; the Rigidbody keeps
        // its last velocity.
        if (!hasDied && !TimeStoper.hasPoue)
        {
            // Mouse Y is subtracted because a positive X Euler angle tilts the view down, so
            // moving the mouse up looks up.
            increase_x += Input.GetAxis("Mouse X") * sensitivity_x;
            increase_y -= Input.GetAxis("Mouse Y") * sensitivity_y;
            // Only the target pitch is clamped, at plus or minus 65, so the view cannot flip; yaw
            // grows without bound.
            increase_y = Mathf.Clamp(increase_y, -updown, updown);
            // Each axis keeps its own smoothing velocity.
            now_x = Mathf.SmoothDamp(now_x, increase_x, ref nowspeed, delay);
            now_y = Mathf.SmoothDamp(now_y, increase_y, ref nowspeed_y, delay);
            // Pitch and yaw turn the whole player object, so transform.forward below follows where
            // the camera looks.
            transform.rotation = Quaternion.Euler(now_y, now_x, 0f);//マウス

            // Sprint adds 3 while the key is held and removes it once it is not, so a release
            // while paused is still taken back.
            if (Input.GetKey("left shift") && !sprinting)
            {
                sprinting = true;
                runspeed += 3f;
            }
            else if (!Input.GetKey("left shift") && sprinting)
            {
                sprinting = false;
                runspeed -= 3f;
                // Clear the footstep flag and cancel the pending NowPlayStep, so the next sprint
                // starts a fresh 0.5 s wait.
                count = 0;
                CancelInvoke();
            }
            // move still holds last frame's input here, since it is read below. count = 1 blocks
            // scheduling again until NowPlayStep clears it, so a step sounds about every 0.5 s.
            if (Input.GetKey("left shift") && move != Vector2.zero)
            {
                if (count == 0)
                {
                    count = 1;
                    Invoke("NowPlayStep", 0.5f);
                }
            }
            // GetAxis is smoothed and ranges from -1 to 1 on each axis.
            move = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
            Vector3 MoveForward = transform.forward * move.y;
            Vector3 MoveSide = transform.right * move.x;
            // Velocity is overwritten each frame, so the body keeps no momentum. A diagonal input
            // reaches about 1.41 times runspeed, for example 5.66 at speed 4.
            theRB.velocity = (MoveForward + MoveSide) * runspeed;//位置

            //以下武器

            if (Input.GetKeyDown("3") && !takeGun)
            {
                //武器変更即firerateイジッテ
                handScreen.SetActive(false);
                // The !takeGun guard means pressing the current weapon's key replays no sound and
                // keeps its cooldown.
                bigScreen.SetActive(false);
                takeScreen.SetActive(true);
                handAmmoBox.SetActive(false);
                bigAmmoBox.SetActive(false);
                AudioController.instance.PlayChangeGun();
                handGun = false;
                bigGun = false;
                takeGun = true;
                // Switching sets a fixed wait before the first shot, here 0.5 s, regardless of
                // takeCounterTime.
                takeShootTime = 0.5f;
            }
            if (Input.GetKeyDown("2") && !bigGun)
            {
                handScreen.SetActive(false);
                bigScreen.SetActive(true);
                takeScreen.SetActive(false);
                handAmmoBox.SetActive(false);
                bigAmmoBox.SetActive(true);
                AudioController.instance.PlayChangeGun();
                // Refresh the count first, since it may have changed while the hand gun was out.
                ChangeBigAmmo_UI();
                handGun = false;
                takeGun = false;
                bigGun = true;
                // The big gun's switch wait is 0.7 s.
                bigShootTime = 0.7f;
            }
            if (Input.GetKeyDown("1") && !handGun)
            {
                takeScreen.SetActive(false);
                bigScreen.SetActive(false);
                handScreen.SetActive(true);
                bigAmmoBox.SetActive(false);
                handAmmoBox.SetActive(true);
                // The hand gun's switch wait is 0.5 s.
                ChangeHandAmmo_UI();
                AudioController.instance.PlayChangeGun();
                bigGun = false;
                takeGun = false;
                handGun = true;
                handShootTime = 0.5f;
            }
            //ここまで

            if (handGun)//連射系は同じ
            {
                // Only the active weapon's timer counts down; the others are reset by the switch
                // code anyway.
                handShootTime -= Time.deltaTime;
            }
            else if (bigGun)
            {
                bigShootTime -= Time.deltaTime;
            }
            else if (takeGun)
            {
                takeShootTime -= Time.deltaTime;
            }

            //弾数制限撃鉄速度
            if (Input.GetMouseButtonDown(0))
            {
                // One shot per click (GetMouseButtonDown), even if the cooldown ends while the
                // button is held.
                if (handGun && !takeGun && !bigGun && handAmmo > 0 && handShootTime <= 0f)
                {
                    {
                        // Viewport point (0.5, 0.5) is the screen centre, where the crosshair
                        // sits.
                        Ray ray = viewCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
                        // Ammo and cooldown are spent before the raycast, so a miss still costs a
                        // round.
                        handAmmo--;
                        ChangeHandAmmo_UI();
                        handShootTime = handCounterTime;
                        handGunanim.SetTrigger("HandShoot");
                        AudioController.instance.PlayHandGun();
                        // With no distance given the ray has unlimited range.
                        if (Physics.Raycast(ray, out RaycastHit hit))
                        {
                            // The impact effect takes the player's rotation, not the surface
                            // normal.
                            Instantiate(BulletImpact, hit.point,this.transform.rotation);


                            // Each tag assumes the hit object carries the matching component;
                            // GetComponent returns null otherwise and the call fails.
                            if (hit.transform.tag == "mato")
                            {
                                // Targets tagged mato are destroyed outright, without any damage
                                // amount.
                                hit.transform.GetComponent<matoD>().DestroyMato();
                            }
                            else if (hit.transform.tag == "Rabbit")
                            {
                                hit.transform.GetComponent<RabbitOpe>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "Crab")
                            {
                                hit.transform.GetComponent<CrabOpe>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "Lama")
                            {
                                hit.transform.GetComponent<LamaOpe>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "Enemy")
                            {
                                hit.transform.GetComponent<EnemyController>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "Boss")
                            {
                                hit.transform.GetComponent<EnemyControllerBoss>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "SecondBoss")
                            {
                                hit.transform.GetComponent<SecondBoss>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "LastBoss")
                            {
                                hit.transform.GetComponent<Enemy_LastBoss>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "SpoonBall")
                            {
                                hit.transform.GetComponent<SpoonBall>().TakeDamage(handAmount);
                            }
                            else if (hit.transform.tag == "Sphere")
                            {
                                // Sphere objects take damage through Breaker.Destory.
                                hit.transform.GetComponent<Breaker>().Destory(handAmount);
                            }
                        }
                    }
                }
                else if(!takeGun&&!handGun&&bigGun)
                {
                    if (bigAmmo > 0 && bigShootTime <= 0f)
                    {

                        Ray ray = viewCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
                        // Reseeds from the current millisecond, 0 to 999, before every roll.
                        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
                        // Integer Range excludes the top, so the bonus is 0, 1 or 2; with
                        // bigAmount 10, a hit deals 10, 11 or 12.
                        ramdom = UnityEngine.Random.Range(0, 3);
                        bigAmount += ramdom;
                        bigAmmo--;
                        ChangeBigAmmo_UI();
                        bigShootTime = bigCounterTime;
                        Gunanim.SetTrigger("Shoot");
                        AudioController.instance.PlayBigGun();
                        if (Physics.Raycast(ray, out RaycastHit hit))
                        {
                            Instantiate(BulletImpact, hit.point,this.transform.rotation);

                            if (hit.transform.tag == "mato")
                            {
                                hit.transform.GetComponent<matoD>().DestroyMato();
                            }
                            else if (hit.transform.tag == "Rabbit")
                            {
                                hit.transform.GetComponent<RabbitOpe>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "Crab")
                            {
                                hit.transform.GetComponent<CrabOpe>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "Lama")
                            {
                                hit.transform.GetComponent<LamaOpe>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "Enemy")
                            {
                                hit.transform.GetComponent<EnemyController>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "Boss")
                            {
                                hit.transform.GetComponent<EnemyControllerBoss>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "SecondBoss")
                            {
                                hit.transform.GetComponent<SecondBoss>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "LastBoss")
                            {
                                hit.transform.GetComponent<Enemy_LastBoss>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "SpoonBall")
                            {
                                hit.transform.GetComponent<SpoonBall>().TakeDamage(bigAmount);
                            }
                            else if (hit.transform.tag == "Sphere")
                            {
                                hit.transform.GetComponent<Breaker>().Destory(bigAmount);
                            }
                        }
                        // The bonus is removed after the hit so bigAmount returns to its base for
                        // the next shot.
                        bigAmount -= ramdom;
                    }
                }
                else if (!handGun && !bigGun && takeGun)
                {
                    // The take gun has no ammo; only its cooldown limits it.
                    if (takeShootTime <= 0f)
                    {
                        Ray ray = viewCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
                        takeShootTime = takeCounterTime;
                        TakeAnim.SetTrigger("TakeShoot");
                        AudioController.instance.PlayTakeGun();
                        // Limited to takeDirection units, so targets beyond it are neither hit nor
                        // marked.
                        if (Physics.Raycast(ray, out RaycastHit hit, takeDirection))
                        {
                            Instantiate(BulletImpact, hit.point,this.transform.rotation);

                            if (hit.transform.tag == "mato")
                            {
                                hit.transform.GetComponent<matoD>().DestroyMato();
                            }
                            else if (hit.transform.tag == "Rabbit")
                            {
                                hit.transform.GetComponent<RabbitOpe>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "Crab")
                            {
                                hit.transform.GetComponent<CrabOpe>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "Lama")
                            {
                                hit.transform.GetComponent<LamaOpe>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "Enemy")
                            {
                                hit.transform.GetComponent<EnemyController>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "Boss")
                            {
                                hit.transform.GetComponent<EnemyControllerBoss>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "SecondBoss")
                            {
                                hit.transform.GetComponent<SecondBoss>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "LastBoss")
                            {
                                hit.transform.GetComponent<Enemy_LastBoss>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "SpoonBall")
                            {
                                hit.transform.GetComponent<SpoonBall>().TakeDamage(takeAmount);
                            }
                            else if (hit.transform.tag == "Sphere")
                            {
                                hit.transform.GetComponent<Breaker>().Destory(takeAmount);
                            }
                        }
                    }
                }
            }
            // Uses this frame's move, so the animation stops as soon as input stops.
            if (move != Vector2.zero)
            {
                anim.SetBool("isMoving", true);
            }
            else
            {
                anim.SetBool("isMoving", false);
            }
        }
    }

    /// <summary>
    /// Armor, while above 0, absorbs the whole hit, and any excess is not passed on to hp. With
    /// armor 10 and a 25 hit, armor drops to 0 and hp is unchanged; only the next hit reaches hp.
    /// </summary>
    public void TakeDamage(int damageAmount)
    {
        if (armor <= 0)
        {
            hp -= damageAmount;
        }
        else
        {
            armor -= damageAmount;
            if (armor <= 0)
            {
                armor = 0;
            }
        }
        // Armor text is refreshed on every hit, even when only hp changed.
        armor_Text.text = armor.ToString() + "%";
        AudioController.instance.PlayDamage();
        // hp is clamped to 0 before the text is shown, so the display never reads negative.
        if (hp <= 0)
        {
            // hasDied freezes Update, so input stops once the death screen shows.
            deadscreen.SetActive(true);
            hasDied = true;
            hp = 0;
        }
        health_Text.text = hp.ToString() + "%";
        // Only hits of 20 or more show the damage overlay. It is activated before the call, so a
        // DamageScreen on that object has already run its Awake and set instance.
        if (damageAmount >= 20)
        {
            damageScreen.SetActive(true);
            DamageScreen.instance.OnDamageScreen();
        }
    }
    /// <summary>
    /// Healing is capped at maxHp; hp has no lower bound here.
    /// </summary>
    public void AddHp(int healAmount)
    {
        hp += healAmount;
        if (hp > maxHp)
        {
            hp = maxHp;
        }
        health_Text.text = hp.ToString() + "%";
    }
    public void AddArmor(int ArmorAmount)
    {
        // Capped at maxArmor, 200.
        armor += ArmorAmount;
        if (armor > maxArmor)
        {
            armor = maxArmor;
        }
        armor_Text.text = armor.ToString() + "%";
    }
    /// <summary>
    /// Called after every ammo change and weapon switch so the text matches the shared count.
    /// </summary>
    public void ChangeHandAmmo_UI()
    {
        handAmmo_Text.text = handAmmo.ToString();
    }
    public void ChangeBigAmmo_UI()
    {
        bigAmmo_Text.text = bigAmmo.ToString();
    }
    /// <summary>
    /// Invoked 0.5 s after scheduling; clearing count lets Update schedule the next step.
    /// </summary>
    public void NowPlayStep()
    {
        count = 0;
        AudioController.instance.PlayStep();
    }
}
