// The scenes that Unity would load, built in code in their plainest form: each object the scripts
// need, with every field they read wired. Also names what the start prints and what it can press.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Program hooks Build to SceneManager.sceneLoaded, so each scene load rebuilds the watches,
/// controls and player from nothing.
/// </summary>
public static class Scenes
{
    /// <summary>Something the start prints when it changes.</summary>
    public sealed class Watch
    {
        public string Name;
        public Func<string> Read;
        /// <summary>
        /// Starts null, so the first Report after a build prints every watch whose Read gives a
        /// non-null string; after that only changes print.
        /// </summary>
        public string Last;
    }

    /// <summary>
    /// Report walks these in the order they were added, so one frame's lines follow build order.
    /// </summary>
    public static readonly List<Watch> Watches = new List<Watch>();
    /// <summary>"click NAME" and "slide NAME": the object the control sits on, and what pressing it does.</summary>
    public static readonly Dictionary<string, (GameObject On, Action<float> Press)> Controls = new Dictionary<string, (GameObject, Action<float>)>();
    /// <summary>
    /// Stays null on the title and on scenes not built here, and Report then prints no position.
    /// </summary>
    public static Transform PlayerTransform;

    /// <summary>Builds the scene that was loaded; a name with no scene here loads empty.</summary>
    public static void Build(Scene scene)
    {
        // The old scene's objects are removed on load, so lambdas kept from it would read dead
        // objects; all three are reset before the new scene adds its own.
        Watches.Clear();
        Controls.Clear();
        PlayerTransform = null;
        Console.WriteLine("scene: " + scene.name);
        // Every scene gets an EventSystem, even one that loads empty, and it is what delivers a
        // click or slide queued by Program.
        Make("EventSystem").AddComponent<EventSystem>();
        if (scene.name == "title") Title();
        else if (scene.name == "New_Stage0") Stage0();
        else Console.WriteLine("(" + scene.name + " is not built here: it loads empty)");
    }

    /// <summary>
    /// Builds a menu with start, setting and end, and a settings screen, hidden at first, that
    /// holds the back button and the sensitivity, BGM and SE sliders.
    /// </summary>
    static void Title()
    {
        Audio();
        Make("Title").AddComponent<Title>();
        var menu = Make("BackPanel");
        // Made hidden, and the sliders are its children; a press checks activeInHierarchy, so
        // slide sensx before click setting only prints that it is not shown.
        var settings = Screen("settings", false);
        var setting = Make("Setting").AddComponent<Setting>();
        (setting.settingScreen, setting.backScreen) = (settings, menu);
        Click("start", menu, menu.AddComponent<Start_title>().PressStart);
        Click("setting", menu, setting.PressSetting);
        Click("end", menu, menu.AddComponent<EndGame>().PushEnd);
        Click("back", settings, setting.PressBack);
        var x = Make("SensitivityX", parent: settings);
        Slide("sensx", x.AddComponent<Slider>(), x.AddComponent<SliderSencitive>().Sensitivity_X);
        var y = Make("SensitivityY", parent: settings);
        Slide("sensy", y.AddComponent<Slider>(), y.AddComponent<SliderSensitivityY>().Sensitivity_Y);
        // Not placed under settings and has no control of its own; the bgm and se sliders reach it
        // through the lambdas below.
        var volume = Make("Volume").AddComponent<VolSlider>();
        // audioMixer is a non-public instance field, so it is set by reflection; if VolSlider had
        // no such field, GetField would give null and SetValue would throw.
        typeof(VolSlider).GetField("audioMixer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(volume, new AudioMixer());
        var bgm = Make("BGM", parent: settings).AddComponent<Slider>();
        // SetBGM reads bgm.value after Slide has written the input line's number into it.
        Slide("bgm", bgm, () => volume.SetBGM(bgm.value));
        var se = Make("SE", parent: settings).AddComponent<Slider>();
        Slide("se", se, () => volume.SetSE(se.value));
    }

    /// <summary>The first stage: the player faces the mato target and a rabbit behind it (+z); the lama waits
    /// to the left, the pickups lie to the right, and the door and the switch stand behind.</summary>
    static void Stage0()
    {
        Audio();
        // Starting figures for the stage, set on HpMax before the player is made: 100 and 0 for
        // setHP and setArmor, 30 and 3 for the two ammo fields.
        var max = Make("HpMax").AddComponent<HpMax>();
        (max.setHP, max.setArmor, max.setHandAmmo, max.setBigAmmo) = (100, 0, 30, 3);
        Player(new Vector3(0, 1, 0));
        Make("GameManager").AddComponent<GameManager>();
        Make("TimeManager").AddComponent<TimeManager>();
        Make("StageLooker").AddComponent<StageLooker>();
        // The pause screen starts hidden, and resume and title are placed on it, so they answer
        // only while it is shown.
        var pause = Screen("pause", false);
        var stopper = Make("TimeStoper").AddComponent<TimeStoper>();
        stopper.backG = pause;
        Click("resume", pause, stopper.PushBackButton);
        Click("title", pause, pause.AddComponent<ReturnTitle>().PressReturnTitle);
        // kills reads a static field of StageLooker, not a member of the object made above.
        Watches.Add(new Watch { Name = "kills", Read = () => StageLooker.kill.ToString() });
        // The target stands 8 ahead of the player on +z, with a solid 1×2×1 box and the tag mato.
        var mato = Make("Mato", new Vector3(0, 1, 8), "mato");
        Box(mato, new Vector3(1, 2, 1));
        mato.AddComponent<matoD>();
        Rabbit(new Vector3(0, 1, 16));
        Lama(new Vector3(-11, 1, 0));
        Pickup<HealPickup>(2).healEf = Effect("HealEffect", 1f);
        Pickup<PickArmor>(3);
        Pickup<ammoPickup>(4);
        Pickup<HandAmmoPick>(5);
        // The door's 4×2×3 trigger box sits around z = -5, in front of the separate door collider
        // at z = -6; the door watch reports closed while that collider is active.
        var door = Make("AutoDoor", new Vector3(0, 1, -5));
        Box(door, new Vector3(4, 2, 3), true);
        var auto = door.AddComponent<AutoDoor>();
        auto.doorModel = Make("DoorModel", new Vector3(0, 1, -6)).transform;
        auto.colDoor = Make("DoorCollider", new Vector3(0, 1, -6));
        Box(auto.colDoor, new Vector3(4, 2, 0.5f));
        (auto.lessPosition, auto.topPosition, auto.openSpeed, auto.closeTime) = (1f, 4f, 3f, 2f);
        Watches.Add(new Watch { Name = "door", Read = () => auto.colDoor.activeSelf ? "closed" : "open" });
        // Four walls 4 high at ±25 on x and z enclose a 50×50 square around the origin, each
        // tagged Stage.
        foreach (var (wx, wz, width, depth) in new[] { (0f, 25f, 50f, 1f), (0f, -25f, 50f, 1f), (25f, 0f, 1f, 50f), (-25f, 0f, 1f, 50f) })
            Box(Make("Wall", new Vector3(wx, 1, wz), "Stage"), new Vector3(width, 4, depth));
        // The switch is a 2×2×2 trigger at z = -9; its red lamp starts shown and its green one
        // hidden, both as its children.
        var lamps = Make("Switch0", new Vector3(0, 1, -9));
        Box(lamps, new Vector3(2, 2, 2), true);
        var switch0 = lamps.AddComponent<Switch0>();
        (switch0.red, switch0.green) = (Make("RedLamp", parent: lamps), Make("GreenLamp", parent: lamps, active: false));
    }

    /// <summary>
    /// Parent is set before position, so at is a world position even for a child.
    /// </summary>
    public static GameObject Make(string name, Vector3 at = default, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.position = at;
        if (!active) go.SetActive(false);
        return go;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        (box.size, box.isTrigger) = (size, trigger);
        return box;
    }

    /// <summary>A prefab that removes itself some seconds after it is spawned: impacts, effects, remains.</summary>
    public static GameObject Effect(string name, float seconds)
    {
        // Host.Prefab keeps it out of the scene; Instantiate copies it along with its
        // Destroy_Object, so each copy is removed after the given seconds.
        var go = Host.Prefab(name);
        go.AddComponent<Destroy_Object>().DestroyTime = seconds;
        return go;
    }

    public static AudioController Audio()
    {
        var go = Make("AudioController");
        var audio = go.AddComponent<AudioController>();
        // Each public field of type AudioSource gets its own new AudioSource on this object, so
        // every sound field is filled without naming them.
        foreach (var field in typeof(AudioController).GetFields())
            if (field.FieldType == typeof(AudioSource)) field.SetValue(audio, go.AddComponent<AudioSource>());
        return audio;
    }

    /// <summary>The player at the given place, facing +z, with its camera, HUD, gun screens, and damage and death screens.</summary>
    public static DOOMoperate Player(Vector3 at)
    {
        var go = Make("Player", at, "Player");
        Box(go, new Vector3(1, 2, 1));
        var player = go.AddComponent<DOOMoperate>();
        (player.theRB, player.anim) = (go.AddComponent<Rigidbody>(), go.AddComponent<Animator>());
        // The camera is a child half a unit above the player's centre, so it moves with the
        // player.
        player.viewCam = Make("Camera", at + new Vector3(0, 0.5f, 0), parent: go).AddComponent<Camera>();
        player.BulletImpact = Effect("BulletImpact", 0.5f);
        (player.handAmount, player.bigAmount, player.takeAmount) = (1, 3, 2);
        (player.handCounterTime, player.bigCounterTime, player.takeCounterTime, player.takeDirection) = (0.3f, 1f, 0.5f, 3f);
        (player.health_Text, player.armor_Text) = (Hud("health"), Hud("armor"));
        (player.handAmmo_Text, player.bigAmmo_Text) = (Hud("hand ammo"), Hud("big ammo"));
        (player.handScreen, player.bigScreen, player.takeScreen) = (Screen("hand gun", true), Screen("big gun", false), Screen("take", false));
        (player.handAmmoBox, player.bigAmmoBox) = (Make("HandAmmoBox"), Make("BigAmmoBox", active: false));
        player.handGunanim = player.handScreen.AddComponent<Animator>();
        player.Gunanim = player.bigScreen.AddComponent<Animator>();
        player.TakeAnim = player.takeScreen.AddComponent<Animator>();
        player.damageScreen = Screen("damage", false);
        player.damageScreen.AddComponent<DamageScreen>();
        player.deadscreen = Screen("death", false);
        // retry is placed on the death screen, so it answers only after that screen is shown.
        Click("retry", player.deadscreen, player.deadscreen.AddComponent<ReloadScene>().ResetScene);
        // Report prints this transform's position when it first appears and after each move of 1
        // or more.
        PlayerTransform = go.transform;
        return player;
    }

    public static RabbitOpe Rabbit(Vector3 at)
    {
        var go = Make("Rabbit", at, "Rabbit");
        // A solid 1×2×1 body and, on the next line, a 3×2×3 trigger around it, as wide as
        // RabbitSA's range of 3.
        Box(go, new Vector3(1, 2, 1));
        Box(go, new Vector3(3, 2, 3), true);
        var rabbit = go.AddComponent<RabbitOpe>();
        (rabbit.TheRB, rabbit.moveSpeed, rabbit.EnemyDead) = (go.AddComponent<Rigidbody>(), 2f, Effect("EnemyDead", 1f));
        go.AddComponent<RabbitSA>().range = 3f;
        return rabbit;
    }

    public static LamaOpe Lama(Vector3 at)
    {
        var go = Make("Lama", at, "Lama");
        Box(go, new Vector3(1, 2, 1));
        var lama = go.AddComponent<LamaOpe>();
        (lama.TheRB, lama.moveSpeed, lama.shouldShoot, lama.fireRate) = (go.AddComponent<Rigidbody>(), 1f, true, 1f);
        (lama.EnemyDead, lama.firePoint) = (Effect("EnemyDead", 1f), Make("FirePoint", at, parent: go).transform);
        // The bullet is a prefab, copied when fired: a 0.3 trigger box with its own Rigidbody and
        // 20 damage.
        lama.bullet = Host.Prefab("EnemyBullet");
        Box(lama.bullet, new Vector3(0.3f, 0.3f, 0.3f), true);
        var bullet = lama.bullet.AddComponent<EnemyBullet>();
        (bullet.theRB, bullet.damageAmount) = (lama.bullet.AddComponent<Rigidbody>(), 20);
        return lama;
    }

    static T Pickup<T>(float x) where T : Component, new()
    {
        // Each pickup is named after its type and placed at the given x on the +x side, at height
        // 1 and z 0, with a 1×1×1 trigger.
        var go = Make(typeof(T).Name, new Vector3(x, 1, 0));
        Box(go, new Vector3(1, 1, 1), true);
        return go.AddComponent<T>();
    }

    static Text Hud(string name)
    {
        var text = Make(name).AddComponent<Text>();
        // The HUD watch prints the Text's string each time a script changes it.
        Watches.Add(new Watch { Name = name, Read = () => text.text });
        return text;
    }

    static GameObject Screen(string name, bool shown)
    {
        var go = Make(name, active: shown);
        // Reads activeInHierarchy, so a screen under a hidden parent also reports hidden.
        Watches.Add(new Watch { Name = name, Read = () => go.activeInHierarchy ? "shown" : "hidden" });
        return go;
    }

    /// <summary>
    /// A click ignores the number a press carries; a second control with the same name replaces the
    /// first.
    /// </summary>
    static void Click(string name, GameObject on, Action press) => Controls["click " + name] = (on, _ => press());

    static void Slide(string name, Slider slider, Action moved) => Controls["slide " + name] = (slider.gameObject, value =>
    {
        // The value is written before moved runs, so callbacks that read the slider see the new
        // value.
        slider.value = value;
        moved();
    });
}

/// <summary>Unity's event system: a press that the start asks for reaches its control during the next frame's Updates.</summary>
public sealed class EventSystem : MonoBehaviour
{
    /// <summary>
    /// Program sets this before every frame, to a press or to null.
    /// </summary>
    public static Action Pending;

    void Update()
    {
        var press = Pending;
        // Taken and cleared before it runs, so each press set by Program runs once, in that
        // frame's Updates.
        Pending = null;
        press?.Invoke();
    }
}
