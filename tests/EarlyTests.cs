/*
 * Runs the early scripts through simulated frames and input: a mouse-turned camera, a keyboard
 * walker, a chasing agent, a sight trigger that finds the player, a pistol that prints its ray,
 * and a click-to-shoot test gun. Each test builds its objects with Scenes, runs Frames with held
 * keys, and then reads back positions, flags, spawned copies or printed output.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EarlyTests : SceneTest
{
    [Fact]
    public void CameraTurnsWithItsSensitivityAndOperateWalksAlongTheFacing()
    {
        var eye = Scenes.Make("Eye").AddComponent<camera>();
        eye.sensitivity_x = 2f;
        // Sensitivity 2 doubles the 45 unit look to a 90 degree turn, so forward ends on +x.
        Look(45f, 0f);
        Assert.Equal(1f, eye.transform.forward.x, 3);
        // -200 × 2 would pitch far past the limit; the expected -0.9063 is -sin 65°, so the pitch
        // is held at 65 degrees.
        Look(0f, -200f);
        Assert.Equal(-0.9063f, eye.transform.forward.y, 3);
        // With a delay set, the test expects a further look to leave the pitch where it was.
        eye.delay = 0.1f;
        Look(90f, 0f);
        Assert.Equal(-0.9063f, eye.transform.forward.y, 3);
        var walker = Scenes.Make("Walker").AddComponent<operate>();
        walker.speed = 0.5f;
        // At speed 0.5, each held frame moves 0.5 along the walker's unturned facing: two frames
        // of w give z 1, and one frame of a gives x -0.5.
        Frames(2, "w");
        Frames(1, "a");
        Assert.Equal(new Vector3(-0.5f, 0, 1f), walker.transform.position);
    }

    [Fact]
    public void ChaseSetsTheAgentsDestinationToTheTargetEachFrame()
    {
        var hunter = Scenes.Make("Hunter");
        var agent = hunter.AddComponent<NavMeshAgent>();
        var chase = hunter.AddComponent<Chase>();
        chase.target = Scenes.Make("Prey", new Vector3(3, 0, 4));
        // The target moves after the first frame, so only a destination set again on the next
        // frame matches its new place.
        Frames(1);
        chase.target.transform.position = new Vector3(-2, 0, 1);
        Frames(1);
        Assert.Equal(new Vector3(-2, 0, 1), agent.destination);
    }

    [Fact]
    public void SearchTriggerDiscoversThePlayerOnceAndDeathsLatch()
    {
        var enemy = Scenes.Make("Enemy");
        var agent = enemy.AddComponent<NavMeshAgent>();
        var inf = enemy.AddComponent<EnemyInf>();
        inf.HP = 5;
        var sight = Scenes.Make("Sight", parent: enemy);
        // The 6×2×6 trigger on the child covers the crate at (1,0,1); an untagged body inside it
        // must not count as the player.
        Scenes.Box(sight, new Vector3(6, 2, 6), true);
        var search = sight.AddComponent<searchplayer>();
        Scenes.Box(Scenes.Make("Crate", new Vector3(1, 0, 1)), new Vector3(1, 1, 1));
        Frames(2);
        Assert.Equal((0, false, true), (search.search, inf.discovery, agent.enabled));
        var player = Scenes.Make("Player", new Vector3(-1, 0, 1), "Player");
        Scenes.Box(player, new Vector3(1, 2, 1));
        var stats = player.AddComponent<Player_Inf>();
        // Five frames in the trigger still give search 1, so the player is counted once rather
        // than once per frame of overlap; the enemy's agent is then expected to be disabled.
        Frames(5);
        Assert.Equal((1, true, false), (search.search, inf.discovery, agent.enabled));
        (inf.HP, stats.HP) = (0, 0);
        Frames(1);
        Assert.True(inf.death && stats.death);
    }

    [Fact]
    public void PistolDrawsItsRayOncePerIntervalWhileItHasAmmo()
    {
        var holder = Scenes.Make("Holder");
        var stats = holder.AddComponent<Player_Inf>();
        Scenes.Make("Pistol", parent: holder).AddComponent<Pistol_shoot>();
        // Output captures what the frames print; splitting on DrawRay gives one more part than
        // there are occurrences, so 40 held frames should draw twice.
        var drawn = Output(() => Frames(40, "mouse 0"));
        Assert.Equal(2, drawn.Split("DrawRay").Length - 1);
        stats.pistol_ammo = 0;
        // With no pistol ammo, nothing at all is printed.
        Assert.Empty(Output(() => Frames(40, "mouse 0")));
    }

    [Fact]
    public void ShootTestSpendsOneAmmoPerClickAndSaysWhenItSeesNothing()
    {
        var shooter = Scenes.Make("Shooter").AddComponent<Shoot_test>();
        (shooter.viewCam, shooter.Gunanim, shooter.Myammo) = (Scenes.Make("Eye").AddComponent<Camera>(), shooter.gameObject.AddComponent<Animator>(), 2);
        shooter.BulletImpact = Scenes.Effect("BulletImpact", 1f);
        var wall = Scenes.Make("Wall", new Vector3(0, 0, 5));
        Scenes.Box(wall, new Vector3(2, 2, 1));
        Frames(1, "mouse 0");
        // The wall's near face is at z 4.5, which is 5 minus half its depth; the centre ray from
        // the camera at the origin hits there.
        Assert.Equal(new Vector3(0, 0, 4.5f), Assert.Single(Spawned("BulletImpact")).transform.position);
        Assert.True(shooter.Gunanim.GetBool("shoot"));
        // An inactive object's collider is not live, so the next ray finds nothing.
        wall.SetActive(false);
        Frames(1);
        Assert.Equal("I'm looking at nothing", Output(() => Frames(1, "mouse 0")).Trim());
        // An idle frame separates the clicks; the third click uses the last of the two rounds, and
        // no second impact is spawned.
        Frames(1);
        Frames(1, "mouse 0");
        Assert.Equal(0, shooter.Myammo);
        Assert.Single(Spawned("BulletImpact"));
    }
}
