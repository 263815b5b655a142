/*
 * Checks the player from Player() frame by frame with held keys and mouse: turning and pitch,
 * walking and sprinting, pause and death, weapon switching with its draw delay, each weapon's
 * ammo, damage and reach, hits routed by tag, armor, death, pickups and HpMax. hp, armor, ammo and
 * the pause and death flags are static, so the tests set and read them on the types, while
 * screens, texts and timers are read on the instance.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void MouseTurnsThePlayerBySensitivityAndPitchIsHeldTo65()
    {
        var player = Player();
        DOOMoperate.sensitivity_x = 2f;
        // Sensitivity 2 turns a 45 unit look into 90 degrees, so forward ends on +x.
        Look(45f, 0f);
        Assert.Equal(1f, player.transform.forward.x, 3);
        // 200 × 2 would pitch far past the limit, and a forward.y of sin 65° shows the pitch held
        // at 65 degrees upward.
        Look(0f, 200f);
        Assert.Equal((float)Math.Sin(65 * Math.PI / 180), player.transform.forward.y, 3);
        player.delay = 0.1f;
        // With a delay set, a further look leaves the pitch unchanged.
        Look(90f, 0f);
        Assert.Equal((float)Math.Sin(65 * Math.PI / 180), player.transform.forward.y, 3);
    }

    [Fact]
    public void WalkingFollowsTheFacingAndShiftSprintsWithAStep()
    {
        var player = Player();
        // 61 frames of w end at z 4 to three places, with x unmoved along the unturned facing.
        Frames(61, "w");
        Assert.Equal((0f, 4f), (player.transform.position.x, (float)Math.Round(player.transform.position.z, 3)));
        // Shift held with w raises runspeed to 7.
        Frames(1, "w", "left shift");
        Assert.Equal(7f, player.runspeed);
        // The step sound starts between the 29th and the 32nd sprinting frame after the first one.
        Frames(28, "w", "left shift");
        Assert.False(AudioController.instance.step.isPlaying);
        Frames(3, "w", "left shift");
        Assert.True(AudioController.instance.step.isPlaying);
        // Releasing shift drops runspeed back to 4.
        Frames(1, "w");
        Assert.Equal(4f, player.runspeed);
        // Shift alone, then a paused frame and a frame after, still leave runspeed at 4.
        Frames(1, "left shift");
        TimeStoper.hasPoue = true;
        Frames(1);
        TimeStoper.hasPoue = false;
        Frames(1);
        Assert.Equal(4f, player.runspeed);
    }

    [Fact]
    public void NothingMovesWhilePausedOrDead()
    {
        var player = Player();
        TimeStoper.hasPoue = true;
        // While paused, d moves nothing and 2 switches no weapon.
        Frames(10, "d", "2");
        DOOMoperate.hasDied = true;
        TimeStoper.hasPoue = false;
        // After death, no look, walk or shot acts: the player stays at the origin facing +z, still
        // holding the hand gun with 30 rounds.
        Look(30f, 10f);
        Frames(10, "w", "mouse 0");
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Equal(0f, player.transform.forward.x);
        Assert.True(player.handGun && DOOMoperate.handAmmo == 30);
    }

    [Fact]
    public void KeysSwitchScreenAmmoBoxAndDrawDelay()
    {
        var player = Player();
        Frames(1, "2");
        Assert.Equal((false, true, false, false, true), (player.handScreen.activeSelf, player.bigScreen.activeSelf,
            player.takeScreen.activeSelf, player.handAmmoBox.activeSelf, player.bigAmmoBox.activeSelf));
        Assert.True(AudioController.instance.changegun.isPlaying);
        // The switch sets a 0.7 s draw delay, and the switching frame's 1/60 s is already taken
        // off it.
        Assert.Equal(0.7f - 1f / 60f, player.bigShootTime, 4);
        Frames(1, "3");
        Assert.Equal((false, false, true, false, false), (player.handScreen.activeSelf, player.bigScreen.activeSelf,
            player.takeScreen.activeSelf, player.handAmmoBox.activeSelf, player.bigAmmoBox.activeSelf));
        // The take weapon draws in 0.5 s, with one frame already counted.
        Assert.Equal(0.5f - 1f / 60f, player.takeShootTime, 4);
        Frames(1, "1");
        Assert.Equal((true, false, false, true, false), (player.handScreen.activeSelf, player.bigScreen.activeSelf,
            player.takeScreen.activeSelf, player.handAmmoBox.activeSelf, player.bigAmmoBox.activeSelf));
        Assert.Equal(0.5f - 1f / 60f, player.handShootTime, 4);
    }

    [Fact]
    public void HandGunSpendsAmmoHitsThroughTheCentreAndWaitsItsCooldown()
    {
        var player = Player();
        var mato = Enemy<matoD>("mato", new Vector3(0, 0, 8));
        Frames(1, "mouse 0");
        // A shot takes one round, shows 29 and starts a 0.3 s cooldown that the firing frame does
        // not reduce; the mato 8 ahead on the centre line is destroyed.
        Assert.Equal((29, "29", 0.3f), (DOOMoperate.handAmmo, player.handAmmo_Text.text, player.handShootTime));
        Assert.True(player.handGunanim.GetBool("HandShoot") && AudioController.instance.handgun.isPlaying);
        Assert.False(mato);
        Assert.Single(Spawned("BulletImpact"));
        Frames(1);
        // A click two frames after the shot falls inside the cooldown and spends nothing.
        Frames(1, "mouse 0");
        Assert.Equal(29, DOOMoperate.handAmmo);
        DOOMoperate.handAmmo = 0;
        Frames(20);
        // Past the cooldown but with no rounds, a click spends and spawns nothing.
        Frames(1, "mouse 0");
        Assert.Equal(0, DOOMoperate.handAmmo);
        Assert.Single(Spawned("BulletImpact"));
    }

    [Fact]
    public void BigGunAddsABonusOfUpToTwoForOneShot()
    {
        var player = Player();
        var rabbit = Enemy<RabbitOpe>("Rabbit", new Vector3(0, 0, 8));
        rabbit.health = 100;
        Frames(1, "2");
        // A click one frame after switching is inside the 0.7 s draw delay and does nothing.
        Frames(1, "2", "mouse 0");
        Assert.Equal(100, rabbit.health);
        Frames(45);
        // This click comes more than 42 frames (0.7 s) after the switch. The expected damage of 3
        // to 5 leaves 95 to 97 hp, which is bigAmount 3 plus a bonus of 0 to 2, and the shot
        // spends one of the 3 big rounds.
        Frames(1, "mouse 0");
        Assert.InRange(rabbit.health, 95, 97);
        Assert.Equal((3, 2, "2"), (player.bigAmount, DOOMoperate.bigAmmo, player.bigAmmo_Text.text));
    }

    [Fact]
    public void TakeWeaponSpendsNothingAndReachesOnlyTakeDirection()
    {
        Player();
        var rabbit = Enemy<RabbitOpe>("Rabbit", new Vector3(0, 0, 4));
        rabbit.health = 100;
        Frames(1, "3");
        // After the 0.5 s draw, a rabbit 4 ahead is beyond the take weapon's reach.
        Frames(35);
        Frames(1, "mouse 0");
        Assert.Equal(100, rabbit.health);
        // At 2 ahead, the rabbit takes 2 damage and neither ammo count changes.
        rabbit.transform.position = new Vector3(0, 0, 2);
        Frames(35);
        Frames(1, "mouse 0");
        Assert.Equal((98, 30, 3), (rabbit.health, DOOMoperate.handAmmo, DOOMoperate.bigAmmo));
    }

    [Theory]
    [InlineData("Rabbit", typeof(RabbitOpe), "health")]
    [InlineData("Crab", typeof(CrabOpe), "health")]
    [InlineData("Lama", typeof(LamaOpe), "health")]
    [InlineData("Enemy", typeof(EnemyController), "health")]
    [InlineData("Boss", typeof(EnemyControllerBoss), "health")]
    [InlineData("SecondBoss", typeof(SecondBoss), "health")]
    [InlineData("LastBoss", typeof(Enemy_LastBoss), "health")]
    [InlineData("SpoonBall", typeof(SpoonBall), "hp")]
    [InlineData("Sphere", typeof(Breaker), "hp")]
    public void AHitHandsTheDamageToTheComponentThatTheTagNames(string tag, Type script, string health)
    {
        Player();
        // Each target gets the tag the data names; SecondBoss starts 7 lower so that its rise
        // brings it into the line of fire.
        Component target = Enemy(script, tag, new Vector3(0, tag == "SecondBoss" ? -7 : 0, 5));
        var field = script.GetField(health);
        // The named health field is set to 10 by reflection; after 120 frames of waiting, one hand
        // gun shot should leave 9.
        field.SetValue(target, 10);
        Frames(120);
        Frames(1, "mouse 0");
        Assert.Equal(9, field.GetValue(target));
    }

    [Fact]
    public void ArmorTakesDamageFirstAndWhatPassesItIsLost()
    {
        var player = Player();
        Frames(1);
        DOOMoperate.armor = 10;
        // Armor absorbs the 15 only up to its 10; the other 5 are lost, so hp stays at 100 and
        // armor shows 0%.
        player.TakeDamage(15);
        Assert.Equal((0, 100, "0%", "100%"), (DOOMoperate.armor, DOOMoperate.hp, player.armor_Text.text, player.health_Text.text));
        Assert.True(AudioController.instance.damage.isPlaying);
        Assert.False(player.damageScreen.activeSelf);
        // With no armor left, the full 20 comes off hp.
        player.TakeDamage(20);
        Assert.Equal((80, "80%"), (DOOMoperate.hp, player.health_Text.text));
        // The test expects the damage screen to be shown 46 frames later and hidden again 4 frames
        // after that.
        Frames(46);
        Assert.True(player.damageScreen.activeSelf);
        Frames(4);
        Assert.False(player.damageScreen.activeSelf);
    }

    [Fact]
    public void AKillingHitShowsZeroAndTheDeathScreenAndStopsInput()
    {
        var player = Player();
        Frames(1);
        // 130 is more than the 100 hp, yet hp reads 0 rather than a negative number.
        player.TakeDamage(130);
        Assert.Equal((0, "0%", true, true), (DOOMoperate.hp, player.health_Text.text, player.deadscreen.activeSelf, DOOMoperate.hasDied));
        Frames(10, "w");
        Assert.Equal(Vector3.zero, player.transform.position);
    }

    [Fact]
    public void PickupsGiveTheirAmountUpToTheCapsAndGoOnlyOnThePlayersTouch()
    {
        var player = Player();
        Frames(1);
        (DOOMoperate.hp, DOOMoperate.armor) = (90, 190);
        // Four pickup triggers sit at z 3 around an untagged crate, and two frames of the crate
        // touching them must take none.
        var heal = Pickup<HealPickup>();
        heal.healEf = Scenes.Effect("HealEffect", 1f);
        var pickups = new Component[] { heal, Pickup<PickArmor>(), Pickup<ammoPickup>(), Pickup<HandAmmoPick>() };
        var crate = Scenes.Make("Crate", new Vector3(0, 0, 3));
        Scenes.Box(crate, new Vector3(1, 1, 1));
        Frames(2);
        Assert.All(pickups, p => Assert.True(p));
        crate.transform.position = new Vector3(50, 0, 0);
        // Once the player stands there, all four go, and hp 90 and armor 190 stop at their caps of
        // 100 and 200.
        player.transform.position = new Vector3(0, 0, 3);
        Frames(2);
        Assert.All(pickups, p => Assert.False(p));
        Assert.Equal((100, 200, 13, 60), (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.bigAmmo, DOOMoperate.handAmmo));
        Assert.Equal(("100%", "200%", "13", "60"), (player.health_Text.text, player.armor_Text.text, player.bigAmmo_Text.text, player.handAmmo_Text.text));
        var audio = AudioController.instance;
        Assert.True(audio.heal.isPlaying && audio.armor.isPlaying && audio.ammo.isPlaying);
        // Only the heal pickup spawns an effect.
        Assert.Single(Spawned("HealEffect"));
    }

    static T Pickup<T>() where T : Component, new()
    {
        var go = Scenes.Make(typeof(T).Name, new Vector3(0, 0, 3));
        // Each pickup is a 1×1×1 trigger at z 3, named after its script.
        Scenes.Box(go, new Vector3(1, 1, 1), true);
        return go.AddComponent<T>();
    }

    [Fact]
    public void HpMaxSetsTheStageStartOnceShowsItAndGoes()
    {
        (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.handAmmo, DOOMoperate.bigAmmo) = (5, 50, 1, 1);
        // HpMax is made before the player; after two frames its set values replace the stats, the
        // texts show them, and the HpMax object is gone.
        var max = Scenes.Make("HpMax").AddComponent<HpMax>();
        (max.setHP, max.setArmor, max.setHandAmmo, max.setBigAmmo) = (100, 20, 30, 3);
        var player = Player();
        Frames(2);
        Assert.Equal((100, 20, 30, 3), (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.handAmmo, DOOMoperate.bigAmmo));
        Assert.Equal(("100%", "20%", "30", "3"), (player.health_Text.text, player.armor_Text.text, player.handAmmo_Text.text, player.bigAmmo_Text.text));
        Assert.False(max);
    }
}
