/*
 * Holds one AudioSource per sound effect and gives each its own Play method, so other scripts can
 * trigger sounds through the static instance without keeping references to the sources. Every
 * method follows the same pattern: stop the source, then play it. The instance is only set in
 * Awake, so callers must run after this object has awoken in the scene.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if more than one AudioController is in the scene, the last one to awake
    /// is the one kept.
    /// </summary>
    public static AudioController instance;
    /// <summary>
    /// The sources are set in the Inspector; calling a Play method whose source is left empty
    /// throws.
    /// </summary>
    public AudioSource ammo, armor, handgun, biggun, damage, heal;
    public AudioSource step, changegun, spoonBreak, lastBoss, doorOpen, doorClose, stageSwitch;
    public AudioSource Rabbit, Crab, Lion, Crocodile, Lion2, Take, button;
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PlayAmmoPickup()
    {
        // Stopping before playing means a repeated call restarts the clip from the start on this
        // one source, instead of leaving a second copy playing.
        ammo.Stop();
        ammo.Play();
    }
    public void PlayArmorPickup()
    {
        armor.Stop();
        armor.Play();
    }
    public void PlayHandGun()
    {
        handgun.Stop();
        handgun.Play();
    }
    public void PlayTakeGun()
    {
        Take.Stop();
        Take.Play();
    }
    public void PlayBigGun()
    {
        biggun.Stop();
        biggun.Play();
    }
    public void PlayChangeGun()
    {
        changegun.Stop();
        changegun.Play();
    }
    public void PlayDamage()
    {
        damage.Stop();
        damage.Play();
    }
    public void PlayHeal()
    {
        heal.Stop();
        heal.Play();
    }
    public void PlaySpoonBreak()
    {
        spoonBreak.Stop();
        spoonBreak.Play();
    }
    public void PlayDoorOpen()
    {
        doorOpen.Stop();
        doorOpen.Play();
    }
    public void PlayDoorClose()
    {
        doorClose.Stop();
        doorClose.Play();
    }
    public void PlayStep()
    {
        step.Stop();
        step.Play();
    }
    public void PlaySwitch()
    {
        stageSwitch.Stop();
        stageSwitch.Play();
    }

    public void PlayRabbit()
    {
        Rabbit.Stop();
        Rabbit.Play();
    }
    public void PlayCrab()
    {
        Crab.Stop();
        Crab.Play();
    }
    public void PlayCrocodile()
    {
        Crocodile.Stop();
        Crocodile.Play();
    }
    public void PlayLion()
    {
        Lion.Stop();
        Lion.Play();
    }
    public void PlayLion2()
    {
        Lion2.Stop();
        Lion2.Play();
    }
    public void PlayButton()
    {
        button.Stop();
        button.Play();
    }
    public void PlayLastBoss()
    {
        lastBoss.Stop();
        lastBoss.Play();
    }
}
