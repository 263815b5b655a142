/*
 * Checks the enemy scripts frame by frame against a player from Player(): chasing within range,
 * shooting at a fixed interval, bullet flight and damage, defeat and remains, melee timing in a
 * trigger, boss sounds and exits, delayed scene changes, animal spawners and breakable spoon
 * objects. Many tests are theories over script types, and they reach each script's fields by name
 * through dynamic or reflection. A frame is 1/60 s, so 30 frames make half a second.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>SecondBoss rises 7 at its Start, so it is placed 7 lower and waited for.</summary>
    static dynamic Placed(Type script, Vector3 at)
    {
        var second = script == typeof(SecondBoss);
        var enemy = Enemy(script, "Untagged", at - new Vector3(0, second ? 7 : 0, 0));
        if (second) Frames(100);
        return enemy;
    }

    [Theory]
    [InlineData(typeof(RabbitOpe))]
    [InlineData(typeof(CrabOpe))]
    [InlineData(typeof(LamaOpe))]
    [InlineData(typeof(EnemyController))]
    [InlineData(typeof(SecondBoss))]
    [InlineData(typeof(Enemy_LastBoss))]
    [InlineData(typeof(EnemyControllerBoss))]
    public void EnemiesChaseThePlayerWithinRange(Type script)
    {
        Player();
        // dynamic lets the same lines read moveSpeed and TheRB on each script type.
        var enemy = Placed(script, new Vector3(6, 0, 0));
        enemy.moveSpeed = 2f;
        Frames(2);
        // From 6 along +x, the enemy should head straight back along -x toward the player at the
        // origin, at its full moveSpeed of 2.
        Assert.Equal(-2f, ((Vector3)enemy.TheRB.velocity).x, 4);
        // At 30 units the player is out of range, and the expected velocity drops to zero.
        enemy.transform.position = new Vector3(30, 0, 0);
        Frames(2);
        Assert.Equal(0f, ((Vector3)enemy.TheRB.velocity).x, 4);
    }

    [Theory]
    [InlineData(typeof(LamaOpe), null)]
    [InlineData(typeof(EnemyController), "Crocodile")]
    [InlineData(typeof(SecondBoss), "Lion2")]
    [InlineData(typeof(Enemy_LastBoss), null)]
    public void ShootersSpawnTheirBulletAtFirePointEveryFireRate(Type script, string sound)
    {
        Player();
        var enemy = Placed(script, new Vector3(6, 0, 0));
        enemy.shouldShoot = true;
        Frames(1);
        // The first bullet appears on the first frame, at the enemy's own position.
        Assert.Equal(new Vector3(6, 0, 0), Assert.Single(Spawned("bullet")).transform.position);
        // There is no second bullet after 29 more frames but there is one after 30, so the shots
        // are half a second apart.
        Frames(29);
        Assert.Single(Spawned("bullet"));
        Frames(1);
        Assert.Equal(2, Spawned("bullet").Length);
        // The data names the expected sound, if any, as an AudioSource field on the shared
        // AudioController.
        if (sound != null) Assert.True(((AudioSource)typeof(AudioController).GetField(sound).GetValue(AudioController.instance)).isPlaying);
        enemy.transform.position = new Vector3(30, 0, 0);
        // Out of range, a whole second passes without a third bullet.
        Frames(60);
        Assert.Equal(2, Spawned("bullet").Length);
    }

    static EnemyBullet Shot(Vector3 at)
    {
        // Instantiate only copies the prefab, which never runs itself, so the component returned
        // belongs to the copy.
        var prefab = Host.Prefab("EnemyBullet");
        Scenes.Box(prefab, new Vector3(0.3f, 0.3f, 0.3f), true);
        var bullet = prefab.AddComponent<EnemyBullet>();
        (bullet.theRB, bullet.damageAmount) = (prefab.AddComponent<Rigidbody>(), 15);
        return UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity).GetComponent<EnemyBullet>();
    }

    [Fact]
    public void BulletFliesAtBulletSpeedToWhereThePlayerStoodAndHurtsOnTouch()
    {
        var player = Player();
        var shot = Shot(new Vector3(0, 0, 5));
        // The untagged crate between the bullet and the player should not stop the bullet.
        Scenes.Box(Scenes.Make("Crate", new Vector3(0, 0, 3)), new Vector3(1, 1, 1));
        Frames(2);
        var velocity = shot.theRB.velocity;
        Assert.Equal(5f, velocity.magnitude, 3);
        // The expected aim has a speed of 5 and heads toward -z with an upward part.
        Assert.True(velocity.z < 0 && velocity.y > 0);
        // Moving the player after the shot must not change the velocity, because the aim is fixed
        // when the bullet is fired.
        player.transform.position = new Vector3(0, 0, -0.5f);
        Frames(30);
        Assert.Equal(velocity, shot.theRB.velocity);
        Assert.True(shot);
        Frames(30);
        // Within 62 frames the bullet has reached the player and gone, and its damageAmount of 15
        // leaves 85 hp.
        Assert.False(shot);
        Assert.Equal(85, DOOMoperate.hp);
        // A box tagged Stage in the path is expected to remove the next bullet before it reaches
        // the player, so hp stays at 85.
        Scenes.Box(Scenes.Make("Wall", new Vector3(0, 0, 3), "Stage"), new Vector3(4, 4, 1));
        shot = Shot(new Vector3(0, 0, 5));
        Frames(40);
        Assert.False(shot);
        Assert.Equal(85, DOOMoperate.hp);
    }

    [Theory]
    [InlineData(typeof(RabbitOpe), 1)]
    [InlineData(typeof(CrabOpe), 1)]
    [InlineData(typeof(LamaOpe), 1)]
    [InlineData(typeof(EnemyController), 1)]
    [InlineData(typeof(EnemyControllerBoss), 1)]
    [InlineData(typeof(Enemy_LastBoss), 1)]
    [InlineData(typeof(SecondBoss), 0)]
    public void DefeatCountsAKillSpawnsTheRemainsAndRemovesTheEnemy(Type script, int kills)
    {
        Player();
        var enemy = Enemy(script, "Untagged", new Vector3(20, 0, 0));
        Frames(1);
        // One point of damage from far away leaves the enemy alive.
        enemy.TakeDamage(1);
        Frames(1);
        Assert.True(enemy);
        // The position is read before the killing hit because the remains should spawn where the
        // enemy stood; the explicit Vector3 unpacks the dynamic value.
        Vector3 at = enemy.transform.position;
        enemy.TakeDamage(100);
        Frames(1);
        Assert.False(enemy);
        Assert.Equal(at, Assert.Single(Spawned("EnemyDead")).transform.position);
        // The data expects SecondBoss's defeat to add no kill.
        Assert.Equal(kills, StageLooker.kill);
    }

    [Theory]
    [InlineData(typeof(RabbitSA))]
    [InlineData(typeof(CrabSA))]
    [InlineData(typeof(LionSA))]
    [InlineData(typeof(BossSA))]
    public void MeleeStrikesAfterHalfASecondInTheTriggerAndAgainAfterAMiss(Type script)
    {
        var player = Player();
        var beast = Scenes.Make("Beast", new Vector3(0, 0, 2));
        // The beast has a solid 1×2×1 body and a 4×2×4 trigger, which spans z 0 to 4 and x -2 to
        // 2.
        Scenes.Box(beast, new Vector3(1, 2, 1));
        Scenes.Box(beast, new Vector3(4, 2, 4), true);
        dynamic melee = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(beast, null);
        melee.range = 3f;
        // An untagged crate inside the trigger must not draw a strike.
        Scenes.Box(Scenes.Make("Crate", new Vector3(0, 0, 3.5f)), new Vector3(1, 1, 1));
        player.transform.position = new Vector3(0, 0, -10);
        // After 100 frames far away, the player steps into the trigger at the origin.
        Frames(100);
        player.transform.position = Vector3.zero;
        // There is no damage through 74 frames in the trigger, then a single 10 hp strike by frame
        // 82.
        Frames(74);
        Assert.Equal(100, DOOMoperate.hp);
        Frames(8);
        Assert.Equal(90, DOOMoperate.hp);
        Frames(40);
        // After 40 frames outside, 85 frames back in bring a second strike, taking hp from 90 to
        // 80.
        player.transform.position = new Vector3(0, 0, -10);
        Frames(40);
        player.transform.position = Vector3.zero;
        Frames(85);
        Assert.Equal(80, DOOMoperate.hp);
    }

    [Fact]
    public void BossesSoundAndLeaveTheWayOn()
    {
        Player();
        var lion = Enemy<EnemyControllerBoss>("Boss", new Vector3(20, 0, 0));
        lion.TakeDamage(1);
        Assert.True(AudioController.instance.Lion.isPlaying);
        AudioController.instance.Lion.Stop();
        // The second hit plays the Lion sound again and leaves nextstage where the boss stood.
        lion.TakeDamage(2);
        Assert.True(AudioController.instance.Lion.isPlaying);
        Assert.Equal(new Vector3(20, 0, 0), Assert.Single(Spawned("nextstage")).transform.position);
        var last = Enemy<Enemy_LastBoss>("LastBoss", new Vector3(-20, 0, 0));
        // nextstage is an inactive object, and the hit of 3 is expected to activate it and play
        // the lastBoss sound.
        last.nextstage = Scenes.Make("Exit", active: false);
        last.TakeDamage(3);
        Assert.True(last.nextstage.activeSelf && AudioController.instance.lastBoss.isPlaying);
    }

    [Fact]
    public void SecondBossRisesAppearsAfterTransformtimeAndLeavesTheFinalBattle()
    {
        Player();
        var boss = Enemy<SecondBoss>("SecondBoss", new Vector3(20, 0, 0));
        Frames(1);
        // One frame in, the boss is still hidden and has risen from 0 to 7.
        Assert.Equal((false, 7f), (boss.gameObject.activeSelf, boss.transform.position.y));
        Frames(88);
        Assert.False(boss.gameObject.activeSelf);
        // The boss is still hidden at 89 frames and shown by 91, so it appears after about a
        // second and a half.
        Frames(2);
        Assert.True(boss.gameObject.activeSelf);
        boss.TakeDamage(20);
        // goFinalBattle appears where the risen boss stood.
        Assert.Equal(new Vector3(20, 7, 0), Assert.Single(Spawned("goFinalBattle")).transform.position);
    }

    [Theory]
    [InlineData(typeof(NextScene), "New_Stage3")]
    [InlineData(typeof(GoScore), "New_Score")]
    public void SceneChangersLoadTheirSceneAfterTheirDelay(Type script, string scene)
    {
        // Each scene changer keeps the starting scene through 89 frames and has loaded its own by
        // 91.
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(Scenes.Make("Go"), null);
        Frames(89);
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        Frames(2);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpooooonSpawnsOneOfThreeAtItsPlaceEverySpoonTimeAfterFourSeconds()
    {
        var spawner = Enemy<Spoooooon>("Untagged", new Vector3(3, 0, 3));
        spawner.spoonTime = 2f;
        // With spoonTime 2, nothing appears by 239 frames; the first animal appears at the spawner
        // by 241, which is four seconds, and a second one 120 frames later.
        Frames(239);
        Assert.Empty(Animals());
        Frames(2);
        Assert.Equal(new Vector3(3, 0, 3), Assert.Single(Animals()).transform.position);
        Frames(120);
        Assert.Equal(2, Animals().Length);
    }

    /// <summary>
    /// Collects the spawned copies of all four animal prefabs.
    /// </summary>
    static GameObject[] Animals() => new[] { "rabbit", "crab", "lama", "crocodile" }.SelectMany(Spawned).ToArray();

    [Fact]
    public void SpoonAnimalStartsAfterTwoSecondsAndPlacesACrocodileAside()
    {
        var spawner = Enemy<SpoonAnimal>("Untagged", new Vector3(3, 0, 3));
        spawner.spoonTime = 2f;
        Frames(119);
        Assert.Empty(Animals());
        Frames(2);
        var animal = Assert.Single(Animals());
        var offset = animal.transform.position - new Vector3(3, 0, 3);
        // A crocodile is expected 7 back in z and 0 to 6 across in x; any other animal stands on
        // the spawner.
        if (animal.name == "crocodile(Clone)") Assert.True(offset.z == -7 && offset.x >= 0 && offset.x <= 6);
        else Assert.Equal(Vector3.zero, offset);
    }

    [Fact]
    public void SpoonBallAndSphereBreakAtZeroHp()
    {
        Player();
        var ball = Enemy<SpoonBall>("SpoonBall", new Vector3(5, 0, 0));
        ball.hp = 2;
        // A hit equal to its hp breaks the ball: it is gone after a frame, and the spoonBreak
        // sound plays.
        ball.TakeDamage(2);
        Frames(1);
        Assert.False(ball);
        Assert.True(AudioController.instance.spoonBreak.isPlaying);
        var sphere = Enemy<Breaker>("Sphere", new Vector3(-5, 0, 0));
        (sphere.hp, sphere.destroytime) = (3, 1f);
        // The first Destory takes 2 from 3 hp and BOOM stays false; the second goes past zero and
        // sets BOOM, the destroy animation flag and goScore.
        sphere.Destory(2);
        Assert.False(Breaker.BOOM);
        sphere.Destory(2);
        Assert.True(Breaker.BOOM && sphere.anim.GetBool("destroy"));
        Assert.Single(Spawned("goScore"));
        // With destroytime 1, the sphere outlasts 58 frames and is gone by 61.
        Frames(58);
        Assert.True(sphere);
        Frames(3);
        Assert.False(sphere);
    }
}
