/*
 * Exercises the stage scripts by building small scenes by hand and stepping them one frame at a
 * time. Each test starts from the base constructor's reset, makes objects with Scenes.Make and
 * Scenes.Box, and attaches the script under test. It then runs Frames at 1/60 s apiece, so frame
 * counts stand for time: 60 frames make one second. Assertions read active flags, playing sounds,
 * positions, scene names and the shared statics, and loads are counted through a handler on
 * SceneManager.sceneLoaded.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageTests : SceneTest
{
    /// <summary>
    /// Shared by the tests that count loads; each zeroes it around subscribing Counted, and the
    /// assembly runs tests one at a time.
    /// </summary>
    static int loads;
    static void Counted(Scene _) => loads++;

    /// <summary>
    /// Makes an object named after T at the given place, gives it a box of the trigger size with
    /// Box's third argument set, and attaches T.
    /// </summary>
    static T Add<T>(Vector3 at, Vector3 trigger) where T : Component, new()
    {
        var go = Scenes.Make(typeof(T).Name, at);
        Scenes.Box(go, trigger, true);
        return go.AddComponent<T>();
    }

    [Fact]
    public void TitleSettingsSwapPanelsAndCarrySensitivityAndVolume()
    {
        DOOMoperate.sensitivity_x = 2f;
        Load("title");
        Press("click setting");
        // The back control's object is the settings panel: it must be shown, the start button's
        // object hidden, and the button sound playing.
        var settings = Scenes.Controls["click back"].On;
        Assert.True(settings.activeSelf && !Scenes.Controls["click start"].On.activeSelf && AudioController.instance.button.isPlaying);
        var slider = Scenes.Controls["slide sensx"].On.GetComponent<Slider>();
        Frames(1);
        Assert.Equal((0.1f, 5f, 2f), (slider.minValue, slider.maxValue, slider.value));
        Press("slide sensx", 3f);
        Press("slide sensy", 4f);
        // The volume slides reach the mixer; they are checked only after the title loads again, so
        // they must outlast a reload.
        Press("slide bgm", -20f);
        Press("slide se", -10f);
        Assert.Equal((3f, 4f), (DOOMoperate.sensitivity_x, DOOMoperate.sensitivity_y));
        Press("click back");
        Assert.False(settings.activeSelf);
        Load("title");
        Frames(1);
        // The mixer is read from a private field by reflection, and Single needs exactly one
        // VolSlider in the scene.
        var mixer = (AudioMixer)typeof(VolSlider).GetField("audioMixer", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(UnityEngine.Object.FindObjectsOfType<VolSlider>().Single());
        Assert.True(mixer.GetFloat("BGMVol", out var bgm) && mixer.GetFloat("SEVol", out var se) && bgm == -20f && se == -10f);
        var quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        Press("click end");
        Application.quitting -= quit;
        Assert.Equal(1, quits);
    }

    [Theory]
    [InlineData(typeof(Switch0), "New_Stage1a")]
    [InlineData(typeof(Switch), "New_Stage1_1")]
    [InlineData(typeof(STAGEs), "New_Stage2")]
    public void SwitchesLightGreenAndLoadTheirStageASecondLater(Type script, string stage)
    {
        var player = Player();
        player.transform.position = new Vector3(0, 0, -10);
        var go = Scenes.Make("Switch", new Vector3(0, 0, 1.5f));
        Scenes.Box(go, new Vector3(3, 2, 3), true);
        // The script is known only at run time, so AddComponent is made generic by reflection, and
        // dynamic sets red and green by name.
        dynamic lamps = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
        (lamps.red, lamps.green) = (Scenes.Make("Red"), Scenes.Make("Green", active: false));
        Scenes.Box(Scenes.Make("Crate", new Vector3(0, 0, 2)), new Vector3(1, 1, 1));
        // From z = -10 the player is outside the 3×2×3 box, which spans z 0 to 3, so space must
        // not start the switch sound.
        Frames(5, "space");
        Assert.False(AudioController.instance.stageSwitch.isPlaying);
        player.transform.position = Vector3.zero;
        loads = 0;
        SceneManager.sceneLoaded += Counted;
        try
        {
            // A frame with space released, then one with it held, gives a fresh press with the
            // player inside the box.
            Frames(1);
            Frames(1, "space");
            Assert.True(AudioController.instance.stageSwitch.isPlaying && !lamps.red.activeSelf && lamps.green.activeSelf);
            // Counting the press frame, 59 frames are 0.983 s, short of a second, so nothing has
            // loaded yet; the next 100 frames pass the second and, with space still held, must
            // load the stage exactly once.
            Frames(58, "space");
            Assert.Equal(0, loads);
            Frames(100, "space");
            Assert.Equal((stage, 1), (SceneManager.GetActiveScene().name, loads));
        }
        finally { SceneManager.sceneLoaded -= Counted; }
    }

    [Fact]
    public void Stage2StartLoadsStage2Once()
    {
        // PressStart runs twice with no frame between; the stage must be active at once and loaded
        // one time.
        var start = Scenes.Make("Start").AddComponent<Stage2>();
        SceneManager.sceneLoaded += Counted;
        loads = 0;
        start.PressStart();
        start.PressStart();
        SceneManager.sceneLoaded -= Counted;
        Assert.Equal(("New_Stage2", 1), (SceneManager.GetActiveScene().name, loads));
    }

    [Fact]
    public void StageTriggersTurnTheirPartsOnForThePlayerOnly()
    {
        var player = Player();
        player.transform.position = new Vector3(0, 0, -10);
        var at = new Vector3(0, 0, 5);
        var start = Add<Stage1_1Start>(at, new Vector3(2, 2, 2));
        (start.spoon, start.lama1, start.lama2, start.pillar) = (Scenes.Make("S", active: false), Scenes.Make("L1", active: false), Scenes.Make("L2", active: false), Scenes.Make("P", active: false));
        var game = Add<GameStart>(at, new Vector3(2, 2, 2));
        (game.spoon, game.boss) = (Scenes.Make("S", active: false), Scenes.Make("B", active: false));
        var on = Add<OnEnemy>(at, new Vector3(2, 2, 2));
        on.enemy = Scenes.Make("E", active: false);
        // A solid crate inside the shared trigger boxes at z = 5, so the next two frames show that
        // a body other than the player turns nothing on.
        Scenes.Box(Scenes.Make("Crate", at), new Vector3(1, 1, 1));
        Frames(2);
        Assert.False(start.spoon.activeSelf || game.spoon.activeSelf || on.enemy.activeSelf);
        player.transform.position = at;
        Frames(1);
        Assert.True(start.spoon.activeSelf && start.lama1.activeSelf && start.lama2.activeSelf && start.pillar.activeSelf);
        Assert.True(game.spoon.activeSelf && on.enemy.activeSelf && !on.gameObject.activeSelf);
        // Counting the entry frame, the boss is still off after 1197 frames (19.95 s) and on by
        // 1203 (20.05 s), about 20 seconds after GameStart fires.
        Frames(1196);
        Assert.False(game.boss.activeSelf);
        Frames(6);
        Assert.True(game.boss.activeSelf);
    }

    [Fact]
    public void PillarRisesToTheTopAndThenShowsTheButton()
    {
        var gimic = Scenes.Make("Gimic").AddComponent<Stage1_1gimic>();
        (gimic.pillarModel, gimic.bottonCl, gimic.topPosition, gimic.openSpeed) = (Scenes.Make("Pillar").transform, Scenes.Make("Button", active: false), 2f, 1f);
        // At openSpeed 1 toward topPosition 2, 118 frames (1.97 s) leave the button hidden; by 122
        // frames (2.03 s) the pillar sits exactly at y 2 and the button shows, so the rise stops
        // at the top.
        Frames(118);
        Assert.False(gimic.bottonCl.activeSelf);
        Frames(4);
        Assert.Equal((2f, true), (gimic.pillarModel.position.y, gimic.bottonCl.activeSelf));
    }

    [Theory]
    [InlineData(typeof(AutoDoor))]
    [InlineData(typeof(AutoDoorx))]
    public void DoorsRiseOnSpaceDropTheirColliderAndCloseLater(Type script)
    {
        var player = Player();
        player.transform.position = new Vector3(0, 0, -10);
        var go = Scenes.Make("Door", new Vector3(0, 0, 2));
        Scenes.Box(go, new Vector3(4, 2, 4), true);
        dynamic door = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
        (door.doorModel, door.colDoor) = (Scenes.Make("Model", new Vector3(0, 1, 2)).transform, Scenes.Make("Block"));
        (door.lessPosition, door.topPosition, door.openSpeed, door.closeTime) = (1f, 4f, 3f, 1f);
        Scenes.Box(Scenes.Make("Crate", new Vector3(0, 0, 2)), new Vector3(1, 1, 1));
        Frames(5, "space");
        Assert.False(AudioController.instance.doorOpen.isPlaying);
        player.transform.position = Vector3.zero;
        Frames(1);
        Frames(1, "space");
        Assert.True(AudioController.instance.doorOpen.isPlaying);
        // The model starts at y 1 and climbs 3 units at 3 per second: 57 frames after the press
        // (0.95 s) the blocking collider is still on, and by 61 frames (1.02 s) the model is at y
        // 4 with the collider off.
        Frames(56);
        Assert.True(door.colDoor.activeSelf);
        Frames(4);
        Assert.Equal((4f, false), (door.doorModel.position.y, door.colDoor.activeSelf));
        // With the player away, 62 frames bring the close sound while the collider stays off; 62
        // more lower the model to y 1 and turn the collider back on.
        player.transform.position = new Vector3(0, 0, -10);
        Frames(62);
        Assert.True(AudioController.instance.doorClose.isPlaying);
        Assert.False(door.colDoor.activeSelf);
        Frames(62);
        Assert.Equal((1f, true), (door.doorModel.position.y, door.colDoor.activeSelf));
        Frames(1);
        Frames(9, "space");
        Assert.Equal(1f, door.doorModel.position.y);
    }

    [Fact]
    public void SlidingDoorIsPushedOpenByTheTouchAndBackToItsStart()
    {
        var player = Player();
        player.transform.position = new Vector3(0, 0, 3);
        // The door gets a 2×2×2 box at z = 2 and drag 2 before AutoDoor_Sr is attached; the player
        // at z = 3 touches it for two frames.
        var door = Add<Rigidbody>(new Vector3(0, 0, 2), new Vector3(2, 2, 2));
        door.drag = 2f;
        door.gameObject.AddComponent<AutoDoor_Sr>();
        Frames(2);
        // After the player leaves, within 170 frames the door has moved past z = 0, and 400 more
        // bring it back to z = 2 at rest.
        player.transform.position = new Vector3(0, 0, 50);
        Frames(170);
        Assert.True(door.transform.position.z < 0f);
        Frames(400);
        Assert.Equal(2f, door.transform.position.z, 2);
        Assert.True(door.velocity.magnitude < 0.001f);
    }

    [Fact]
    public void EscapePausesTimeUntilResumeAndTitleClearsThePause()
    {
        Load("New_Stage0");
        Frames(2);
        var panel = Scenes.Controls["click resume"].On;
        DOOMoperate.hasDied = true;
        Frames(1, "escape");
        Assert.False(panel.activeSelf);
        DOOMoperate.hasDied = false;
        Frames(1);
        Frames(1, "escape");
        Assert.True(panel.activeSelf && TimeStoper.hasPoue && AudioController.instance.button.isPlaying);
        Assert.Equal((0f, CursorLockMode.None, true), (Time.timeScale, Cursor.lockState, Cursor.visible));
        // With time scale 0, 30 frames must leave the timer's seconds unchanged.
        var seconds = TimeManager.seconds;
        Frames(30);
        Assert.Equal(seconds, TimeManager.seconds);
        Press("click resume");
        Assert.Equal((false, false, 1f), (panel.activeSelf, TimeStoper.hasPoue, Time.timeScale));
        Frames(1, "mouse 1");
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Frames(1, "escape");
        SceneManager.sceneLoaded += Counted;
        loads = 0;
        Press("click title");
        // A second press straight after the first must not load the title again.
        Scenes.Controls["click title"].Press(0);
        SceneManager.sceneLoaded -= Counted;
        Assert.Equal(("title", 1, false, 1f), (SceneManager.GetActiveScene().name, loads, TimeStoper.hasPoue, Time.timeScale));
    }

    [Fact]
    public void RetryPutsBackTheStageStartAndCountsADeath()
    {
        Load("New_Stage0");
        Frames(2);
        (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.handAmmo, DOOMoperate.bigAmmo) = (0, 50, 4, 0);
        (DOOMoperate.hasDied, TimeStoper.hasPoue) = (true, true);
        Press("click retry");
        Assert.Equal((100, 0, 30, 3, 1), (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.handAmmo, DOOMoperate.bigAmmo, StageLooker.death));
        Assert.Equal((false, false, "New_Stage0"), (DOOMoperate.hasDied, TimeStoper.hasPoue, SceneManager.GetActiveScene().name));
        (DOOMoperate.hp, DOOMoperate.hasDied) = (-5, true);
        // A new StageLooker made with hp at -5 and hasDied set leaves hp at 1 and hasDied cleared
        // after one frame.
        Scenes.Make("Looker").AddComponent<StageLooker>();
        Frames(1);
        Assert.Equal((1, false), (DOOMoperate.hp, DOOMoperate.hasDied));
    }

    [Fact]
    public void TimerCarriesEachSixtySecondsIntoAMinute()
    {
        Scenes.Make("Timer").AddComponent<TimeManager>();
        Frames(60);
        Assert.Equal(1f, TimeManager.seconds, 3);
        // 59.99 plus one frame's 0.01667 gives 60.00667: minute becomes 1 and 60 is taken off,
        // leaving 0.0067 rather than zero.
        TimeManager.seconds = 59.99f;
        Frames(1);
        Assert.Equal((1, 0.0067f), (TimeManager.minute, (float)Math.Round(TimeManager.seconds, 4)));
    }

    /// <summary>
    /// Each row gives minute, kills, deaths, whether Breaker.BOOM is set, and the names of the
    /// Score GameObject fields that must end up shown.
    /// </summary>
    [Theory]
    [InlineData(2, 35, 0, false, "S")]
    [InlineData(3, 40, 2, false, "A")]
    [InlineData(12, 25, 0, false, "B")]
    [InlineData(5, 10, 1, false, "C")]
    [InlineData(0, 60, 0, true, "BE noE")]
    public void ScoreShowsTheRunAndOneRank(int minute, int kills, int deaths, bool boom, string ranks)
    {
        (TimeManager.minute, TimeManager.seconds, StageLooker.kill, StageLooker.death, Breaker.BOOM) = (minute, 7.9f, kills, deaths, boom);
        var score = Scenes.Make("Score").AddComponent<Score>();
        // DeclaredOnly keeps Score's own public fields; Text fields get a Text component, every
        // other field an inactive object named after it.
        var fields = typeof(Score).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        foreach (var field in fields)
            field.SetValue(score, field.FieldType == typeof(Text) ? Scenes.Make(field.Name).AddComponent<Text>() : Scenes.Make(field.Name, active: false));
        Frames(1);
        var shown = fields.Where(f => f.GetValue(score) is GameObject go && go.activeSelf).Select(f => f.Name);
        Assert.Equal(ranks, string.Join(" ", shown));
        // Seconds of 7.9 show as 07, so the time is cut rather than rounded; minute 5 gives 05:07.
        Assert.Equal((kills.ToString(), deaths.ToString(), $"{minute:00}:07"), (score.kill_T.text, score.death_T.text, score.Time_T.text));
        Assert.Equal((0, 0), (StageLooker.kill, StageLooker.death));
    }

    [Fact]
    public void BillboardTurnsAboutTheUprightOnlyAndEffectsGoAfterTheirTime()
    {
        Player();
        var sprite = Scenes.Make("Sprite", new Vector3(3, 5, 3));
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<BillBoard>();
        var smoke = Scenes.Make("Smoke").AddComponent<Destroy_Object>();
        smoke.DestroyTime = 0.5f;
        // After 28 frames the sprite at x 3, z 3 faces along (-3, 0, -3) normalized, -0.7071 on x
        // and z, with y 0 though it stands 5 units up.
        Frames(28);
        var forward = sprite.transform.forward;
        Assert.Equal((-0.7071f, 0f, -0.7071f), ((float)Math.Round(forward.x, 4), (float)Math.Round(forward.y, 4), (float)Math.Round(forward.z, 4)));
        Assert.True(smoke);
        // With DestroyTime 0.5 the smoke remains after 28 frames (0.47 s) and is gone after 31
        // (0.52 s); Unity's bool test is false once destroyed.
        Frames(3);
        Assert.False(smoke);
    }
}
