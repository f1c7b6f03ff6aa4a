/*
 * Drives the enemy scripts through scenes that Level builds, with Engine.Frame as the clock and
 * trigger and collision messages delivered by hand, then checks animator states, bullet flight,
 * player health and the hit flash. Each test starts with a new Level, whose Engine.Clear wipes the
 * previous test's objects and timers; static flags such as PlayerHealthHandler.isDead survive that
 * until a script's Start resets them on the first frame.
 */
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Host;

public class EnemyTests
{
    /// <summary>
    /// Stopping distance 5 is the base the gangster's ranges are measured from: 5 + 70 = 75 and 5 +
    /// 30 = 35, as the theory below pins down.
    /// </summary>
    static GameObject Gangster(Level level, Vector3 position)
    {
        GameObject gangster = level.Enemy("Enemy", position);
        gangster.AddComponent<NavMeshAgent>().stoppingDistance = 5;
        gangster.AddComponent<GangSterHandler>();
        return gangster;
    }

    [Theory]
    [InlineData("FredFirefunction")]
    [InlineData("BarleyFireFunction")]
    [InlineData("EricFireFunction")]
    [InlineData("GangsterFireFunction")]
    [InlineData("RobberFire")]
    public void AFireFunctionShootsOneBulletWithSoundAndMuzzle(string fire)
    {
        Level level = new Level(1);
        GameObject enemy = level.Enemy("Enemy", new Vector3(0, 0, 30));
        GameObject muzzle = enemy.transform.GetChild(2).gameObject;
        // dynamic lets the same three field assignments be written once for five handler types;
        // the fire method is then found by the exact name given in the InlineData.
        dynamic handler = fire switch
        {
            "FredFirefunction" => enemy.AddComponent<FredSilentHandler>(),
            "BarleyFireFunction" => enemy.AddComponent<BarleySilentHandler>(),
            "EricFireFunction" => enemy.AddComponent<EricSilentHandler>(),
            "GangsterFireFunction" => enemy.AddComponent<GangSterHandler>(),
            _ => enemy.AddComponent<RobberHandler>(),
        };
        handler.spawnPoint = muzzle.transform;
        handler.muzzle = muzzle;
        handler.bullet = level.bullet;
        handler.GetType().GetMethod(fire).Invoke(handler, null);
        // The Bullet template is out of the scene, so Find returns the spawned copy, which should
        // start at the muzzle, itself at the enemy's (0, 0, 30).
        Assert.Equal(muzzle.transform.position, GameObject.Find("Bullet").transform.position);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        Assert.True(muzzle.activeSelf);
    }

    [Theory]
    [InlineData(1, 5)]
    [InlineData(2, 4)]
    [InlineData(3, 9)]
    [InlineData(4, 1.3f)]
    [InlineData(7, 2)]
    public void ABulletHomesOnTheTargetAndHurtsThePlayerAtTheLevelsRate(int number, float rate)
    {
        Level level = new Level(number);
        GameObject robber = level.Robber(new Vector3(0, 1, 100));
        Engine.Frame(frame);
        robber.GetComponent<RobberHandler>().RobberFire();
        GameObject bullet = GameObject.Find("Bullet");
        Engine.Frame(0.1f);
        // Fired from (0, 1, 100) toward the target at (0, 1, 0), the bullet must have covered 30
        // units in 0.1 s.
        Assert.Equal(new Vector3(0, 1, 70), bullet.transform.position);
        Engine.Collide(bullet.GetComponent<Collider>(), level.player.GetComponent<BoxCollider>());
        // Hitting the BoxCollider leaves health full; only the CapsuleCollider counts as the body.
        Assert.Equal(1, level.health.fillAmount);
        Engine.Collide(bullet.GetComponent<Collider>(), level.player.GetComponent<CapsuleCollider>());
        Assert.True(bullet.GetComponent<AudioSource>().isPlaying);
        Assert.True(level.flash.activeSelf);
        // One fixed step of damage: level 1 gives 1 - 5 * 0.02 = 0.9 and level 4 gives 1 - 1.3 *
        // 0.02 = 0.974, compared to five decimals.
        Assert.Equal(1 - rate * Time.fixedDeltaTime, level.health.fillAmount, 5);
        Engine.Frame(frame);
        Assert.Null(GameObject.Find("Bullet"));

        robber.GetComponent<RobberHandler>().RobberFire();
        Engine.Frame(frame);
        // Unhit, the second bullet is still there about 0.92 s after firing and gone by about 1.12
        // s, so its lifetime falls between those.
        Engine.Frame(0.9f);
        Assert.NotNull(GameObject.Find("Bullet"));
        Engine.Frame(0.2f);
        Assert.Null(GameObject.Find("Bullet"));
    }

    [Fact]
    public void TheHitFlashHidesItselfEachTimeAfterAFifthOfASecond()
    {
        Level level = new Level(1);
        Engine.Frame(frame);
        for (int shown = 0; shown < 2; shown++)
        {
            // Each SetActive(true) re-sends OnEnable, and the second round must hide just as the
            // first did: visible at 0.15 s, hidden by 0.25 s.
            level.flash.SetActive(true);
            Engine.Frame(0.15f);
            Assert.True(level.flash.activeSelf);
            Engine.Frame(0.1f);
            Assert.False(level.flash.activeSelf);
        }
    }

    [Fact]
    public void ThePlayerDiesWithAnEmptyBarAndTheRobbersStopFiring()
    {
        Level level = new Level(1);
        GameObject robber = level.Robber(new Vector3(0, 0, 20));
        // Set beforehand to show that Start clears it on the first frame.
        PlayerHealthHandler.isDead = true;
        Engine.Frame(frame);
        Assert.False(PlayerHealthHandler.isDead);
        level.health.fillAmount = 0;
        Engine.Frame(frame);
        Assert.True(PlayerHealthHandler.isDead);
        Engine.Enter(robber.GetComponent<BoxCollider>(), level.player.GetComponent<CapsuleCollider>());
        Engine.Frame(frame);
        Assert.False(Plays(robber, "Fire"));
    }

    [Fact]
    public void ARobberFiresEveryTwoSecondsWhileThePlayerIsInItsTrigger()
    {
        Level level = new Level(1);
        GameObject robber = level.Robber(new Vector3(0, 0, 20));
        Collider trigger = robber.GetComponent<BoxCollider>(), body = level.player.GetComponent<CapsuleCollider>();
        Engine.Frame(frame);
        Engine.Enter(trigger, body);
        Engine.Frame(frame);
        Assert.False(robber.GetComponent<SplineController>().enabled);
        Assert.True(Plays(robber, "Fire"));
        // The robber at z 20 must turn toward the player at the origin, so its forward points
        // along -z.
        Assert.Equal(-1, (robber.transform.rotation * Vector3.forward).z, 4);
        robber.GetComponent<Animator>().Play("Idle");
        // Still Idle 1.9 s after the firing frame but Fire again by 2.1 s, so a refire waits about
        // two seconds.
        Engine.Frame(1.9f);
        Assert.True(Plays(robber, "Idle"));
        Engine.Frame(0.2f);
        Assert.True(Plays(robber, "Fire"));
        // No frame follows Exit, so the walk must resume inside OnTriggerExit itself.
        Engine.Exit(trigger, body);
        Assert.True(robber.GetComponent<SplineController>().enabled);
        Assert.True(Plays(robber, "Walk"));
    }

    [Fact]
    public void AGangsterIdlesThenRunsThenFiresAsThePlayerNears()
    {
        Level level = new Level(2);
        GameObject gangster = Gangster(level, new Vector3(0, 0, 100));
        NavMeshAgent agent = gangster.GetComponent<NavMeshAgent>();
        Engine.Frame(frame);
        Assert.True(Plays(gangster, "Idle"));
        Assert.False(agent.enabled);
        // The gangster stays at z 100: with the player at z 40 it is 60 away, inside the run band
        // of 35 to 75, and with the player at z 80 it is 20 away, inside the fire band.
        level.player.transform.position = new Vector3(0, 0, 40);
        Engine.Frame(frame);
        Assert.True(Plays(gangster, "Run"));
        Assert.True(agent.enabled);
        level.player.transform.position = new Vector3(0, 0, 80);
        Engine.Frame(frame);
        Assert.True(Plays(gangster, "Fire"));
        Assert.Equal(level.player.transform.position, agent.destination);
        Engine.Enter(gangster.GetComponent<BoxCollider>(), level.player.GetComponent<CapsuleCollider>());
        Assert.False(gangster.GetComponent<SplineController>().enabled);
        gangster.GetComponent<IndividualEnemyHealth>().isDead = true;
        Engine.Frame(frame);
        Assert.True(Plays(gangster, "Death"));
    }

    /// <summary>
    /// The bounds are inclusive: exactly 75 still runs and exactly 35 fires, while half a unit more
    /// falls into the next band out; the player is at the origin.
    /// </summary>
    [Theory]
    [InlineData(75, "Run")]
    [InlineData(75.5f, "Idle")]
    [InlineData(35, "Fire")]
    [InlineData(35.5f, "Run")]
    public void TheGangstersBandsEndAtStoppingDistancePlusSeventyAndThirty(float distance, string state)
    {
        Level level = new Level(2);
        GameObject gangster = Gangster(level, new Vector3(0, 0, distance));
        Engine.Frame(frame);
        Assert.True(Plays(gangster, state));
    }

    [Theory]
    [InlineData("enemy dead")]
    [InlineData("player dead")]
    [InlineData("player flying")]
    public void RobbersAndGangstersHoldFire(string condition)
    {
        Level level = new Level(1);
        // The gangster starts at 200, beyond its ranges, and is moved into firing distance only
        // after its first frame.
        GameObject robber = level.Robber(new Vector3(0, 0, 20)), gangster = Gangster(level, new Vector3(0, 0, 200));
        Engine.Frame(frame);
        gangster.transform.position = new Vector3(0, 0, 20);
        if (condition == "enemy dead")
            robber.GetComponent<IndividualEnemyHealth>().isDead = gangster.GetComponent<IndividualEnemyHealth>().isDead = true;
        if (condition == "player dead") PlayerHealthHandler.isDead = true;
        if (condition == "player flying") level.player.GetComponent<Animator>().SetBool("fly", true);
        Engine.Enter(robber.GetComponent<BoxCollider>(), level.player.GetComponent<CapsuleCollider>());
        Engine.Frame(frame);
        Assert.False(Plays(robber, "Fire"));
        Assert.False(Plays(gangster, "Fire"));
    }
}
