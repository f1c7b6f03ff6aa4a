/*
 * Checks the web-shooting chain: MyAnimationsHandler spawns a web at its spawn point and spends
 * one from the static webb count, the web flies and expires, and its collisions drive enemy, boss
 * and player health bars, hit and death animations and the kill counter. Hits go through
 * Host.ShootAt, which fires, lets the web fly one frame, then delivers the collision by hand.
 */
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WebTests
{
    [Fact]
    public void EachPressSpawnsAWebThatFliesForTwoSeconds()
    {
        Level level = new Level(1);
        Engine.Frame(frame);
        MyAnimationsHandler shooter = level.player.GetComponent<MyAnimationsHandler>();
        // Facing yaw 90 points the spawn point along +x.
        shooter.spawnPoint.position = new Vector3(1, 2, 3);
        shooter.spawnPoint.rotation = Quaternion.Euler(0, 90, 0);
        shooter.WebFireFunction();
        GameObject web = GameObject.Find("Web");
        Assert.Equal(new Vector3(1, 2, 3), web.transform.position);
        Assert.Equal(shooter.spawnPoint.rotation, web.transform.rotation);
        // One press takes the count from 20 to 19.
        Assert.Equal(19, MyAnimationsHandler.webb);
        Engine.Frame(frame);
        // One 1/60 s frame moves the web 10 units along +x, its spawn facing, which is 600 units
        // per second.
        Assert.Equal(11, web.transform.position.x, 3);
        // About 1.92 s in, the web still exists; by about 2.12 s it has been destroyed.
        Engine.Frame(1.9f);
        Assert.NotNull(GameObject.Find("Web"));
        Engine.Frame(0.2f);
        Assert.Null(GameObject.Find("Web"));
    }

    [Fact]
    public void NoWebSpawnsWhenNoneIsLeft()
    {
        Level level = new Level(1);
        Engine.Frame(frame);
        // With none left, a press spawns nothing and the count stays at 0 rather than going
        // negative.
        MyAnimationsHandler.webb = 0;
        level.player.GetComponent<MyAnimationsHandler>().WebFireFunction();
        Assert.Null(GameObject.Find("Web"));
        Assert.Equal(0, MyAnimationsHandler.webb);
    }

    [Theory]
    [InlineData("Enemy")]
    [InlineData("Enemy2")]
    public void FiveWebsKillAnEnemyAndCountOneKill(string tag)
    {
        Level level = new Level(1);
        GameObject enemy = level.Enemy(tag, new Vector3(0, 0, 30));
        Engine.Frame(frame);
        for (int hit = 1; hit <= 5; hit++)
        {
            GameObject web = ShootAt(level, enemy.GetComponent<CapsuleCollider>());
            Assert.True(web.GetComponent<AudioSource>().isPlaying);
            Assert.NotNull(GameObject.Find("Impact"));
            Assert.Null(GameObject.Find("Web"));
            // Hits one to four play HitReaction; the fifth plays Death and counts the only kill.
            Assert.True(Plays(enemy, hit == 5 ? "Death" : "HitReaction"));
            Assert.Equal(hit == 5 ? 1 : 0, GamePlayMenuHandler.EnemiesKilled);
        }
        // The bar ends at 0.2, not zero: as the next test shows, a reduction with the bar at 0.2
        // kills rather than lowering it.
        Assert.Equal(0.2f, enemy.transform.GetChild(0).GetComponent<Image>().fillAmount, 4);
        Assert.True(enemy.transform.GetChild(1).GetChild(0).gameObject.activeSelf);
        // The dead enemy loses its body, collider and spline follower, so it stops following the
        // spline and takes no more hits.
        Assert.Null(enemy.GetComponent<Rigidbody>());
        Assert.Null(enemy.GetComponent<CapsuleCollider>());
        Assert.Null(enemy.GetComponent<SplineController>());
        // The Impact object is gone within half a second.
        Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("Impact"));
    }

    [Theory]
    [InlineData("Enemy")]
    [InlineData("Enemy2")]
    public void AnEmptiedBarKillsThroughReduceEnemyHealth(string tag)
    {
        Level level = new Level(1);
        GameObject enemy = level.Enemy(tag, new Vector3(0, 0, 30));
        Engine.Frame(frame);
        // The two tags carry different health components with the same ReduceEnemyHealth, and both
        // must kill from 0.2.
        enemy.transform.GetChild(0).GetComponent<Image>().fillAmount = 0.2f;
        if (tag == "Enemy") enemy.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
        else enemy.GetComponent<IndividualEnemyHealth1>().ReduceEnemyHealth();
        Engine.Frame(frame);
        Assert.True(tag == "Enemy" ? enemy.GetComponent<IndividualEnemyHealth>().isDead : enemy.GetComponent<IndividualEnemyHealth1>().isDead);
        Assert.True(Plays(enemy, "Death"));
        Assert.Equal(1, GamePlayMenuHandler.EnemiesKilled);
        Assert.Null(enemy.GetComponent<CapsuleCollider>());
    }

    [Fact]
    public void WebsWearTheBossDownAndKillItAtTheLastTwentieth()
    {
        Level level = new Level(5);
        Image bar = Level.New("EnemyHealth").AddComponent<Image>();
        GameObject boss = level.Enemy("octavious", new Vector3(0, 0, 30));
        // Reset because it is static and another test may have left it true.
        EnemyHealthHandler.EnemyDead = false;
        Engine.Frame(frame);
        ShootAt(level, boss.GetComponent<CapsuleCollider>());
        // One web takes 0.025, a fortieth, off the boss bar.
        Assert.Equal(0.975f, bar.fillAmount, 4);
        Assert.True(Plays(boss, "hitReaction"));
        bar.fillAmount = 0.05f;
        ShootAt(level, boss.GetComponent<CapsuleCollider>());
        // From 0.05 one hit leaves exactly 0 rather than 0.025, so the bar is emptied outright at
        // that level.
        Assert.Equal(0, bar.fillAmount);
        Assert.True(Plays(boss, "Death"));
        Assert.True(boss.transform.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.True(EnemyHealthHandler.EnemyDead);
    }

    [Fact]
    public void AWebThatHitsThePlayerCostsATwentieth()
    {
        Level level = new Level(1);
        Engine.Frame(frame);
        ShootAt(level, level.player.GetComponent<CapsuleCollider>());
        // A web hitting the player's own capsule lowers the player's bar to 0.95.
        Assert.Equal(0.95f, level.health.fillAmount, 4);
    }
}
