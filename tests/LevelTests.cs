/*
 * Checks level-wide behaviour of the game scripts by building a Level, attaching the component
 * under test to objects made with Level.New, stepping time with Engine.Frame and asserting on
 * static fields, active flags and label text. Several tests set static fields such as
 * GamePlayMenuHandler.EnemiesKilled or JumpController.jumpOccured by hand, so a script starts in a
 * known state before its frame runs. Engine.Enter, Engine.Exit and Engine.Collide deliver trigger
 * and collision events directly. The power-up and wheel tests call Engine.Clear instead of
 * building a Level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class LevelTests
{
    /// <summary>
    /// Makes a named object inactive, so a test can show that the script under test is what turns
    /// it on.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject hidden = Level.New(name);
        hidden.SetActive(false);
        return hidden;
    }

    [Fact]
    public void TheLevelSetsItsNumberAndTwentyWebsThatTheLabelFollows()
    {
        Level level = new Level(3);
        Engine.Frame(frame);
        Assert.Equal(3, LevelHandler.LevelNumber);
        // The label carries a leading space before the count: 20 at the start, then 19 after one
        // press.
        Assert.Equal(" 20", level.webCount.text);
        level.player.GetComponent<MyAnimationsHandler>().WebFireFunction();
        Engine.Frame(frame);
        Assert.Equal(" 19", level.webCount.text);
        // Adding a Numberofwebslast component to any new object is expected to set the shown count
        // to 10 on the next frame.
        Level.New("LastWebs").AddComponent<Numberofwebslast>();
        Engine.Frame(frame);
        Assert.Equal(" 10", level.webCount.text);
    }

    [Fact]
    public void FourKillsShowTheLevelCompleteScreenOnce()
    {
        Level level = new Level(1);
        Engine.Frame(frame);
        // With three kills set directly the screen must stay hidden; Enemy2Count is expected to
        // add the fourth.
        GamePlayMenuHandler.EnemiesKilled = 3;
        Engine.Frame(frame);
        Assert.False(level.levelcomplete.activeSelf);
        GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().Enemy2Count();
        Engine.Frame(frame);
        Assert.True(level.levelcomplete.activeSelf);
        // Hiding the screen by hand and running another frame, with the count still at four,
        // checks that it is not shown again.
        level.levelcomplete.SetActive(false);
        Engine.Frame(frame);
        Assert.False(level.levelcomplete.activeSelf);
    }

    /// <summary>
    /// Only exactly 11 kills with the bar at 0.5 expects completion; raising the bar to 0.55 or the
    /// kills to 12 must not complete.
    /// </summary>
    [Theory]
    [InlineData(11, 0.5f, true)]
    [InlineData(11, 0.55f, false)]
    [InlineData(12, 0.5f, false)]
    public void TheBossLevelCompletesSevenSecondsAfterElevenKillsAndHalfTheBar(int kills, float bar, bool completes)
    {
        Level level = new Level(5);
        Level.New("EnemyHealth").AddComponent<Image>().fillAmount = bar;
        Level.New("Boss").AddComponent<Octarious>().levelcomplete = level.levelcomplete;
        Engine.Frame(frame);
        // Whatever state the screen is left in here, it is expected hidden before seven seconds
        // pass and set to the expected outcome just after.
        level.levelcomplete.SetActive(!completes);
        GamePlayMenuHandler.EnemiesKilled = kills;
        Engine.Frame(frame);
        // The earlier 1/60 s frame plus 6.9 s puts the check about 6.92 s after the kills were
        // set; the next 0.2 s reaches about 7.12 s.
        Engine.Frame(6.9f);
        Assert.False(level.levelcomplete.activeSelf);
        Engine.Frame(0.2f);
        Assert.Equal(completes, level.levelcomplete.activeSelf);
        // Once hidden again, seven more seconds must not bring it back, so completion happens only
        // once.
        level.levelcomplete.SetActive(false);
        Engine.Frame(7);
        Assert.False(level.levelcomplete.activeSelf);
    }

    [Fact]
    public void MinionsComeInHundredAndOneRoundsOfThreeSpawnPoints()
    {
        Level level = new Level(5);
        GameObject bar = Hidden("EnemyHealth");
        Minionspawn spawner = Level.New("Spawner").AddComponent<Minionspawn>();
        spawner.minions = Engine.Prefab(Level.New("Minion"));
        spawner.enemyhealth = bar;
        (spawner.pos, spawner.pos2, spawner.pos3) = (Level.New("pos").transform, Level.New("pos2").transform, Level.New("pos3").transform);
        (spawner.pos.position, spawner.pos2.position, spawner.pos3.position) = (new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0));
        List<(float, float)> spawns = new List<(float, float)>();
        // 4600 half-second frames cover 2300 s, well past 101 rounds 22 s apart (2222 s), so a
        // total of 303 shows spawning stops rather than time running out.
        for (int i = 0; i < 4600; i++)
        {
            Engine.Frame(0.5f);
            // Each found minion is renamed Seen so that Find moves on to the next new one, and
            // every spawn is recorded once with the time and the x of its spawn point.
            for (GameObject minion; (minion = GameObject.Find("Minion")) != null; minion.name = "Seen")
                spawns.Add((Time.time, minion.transform.position.x));
        }
        // The spawner is expected to turn off the player's box collider and show the health bar
        // that started hidden.
        Assert.False(level.player.GetComponent<BoxCollider>().enabled);
        Assert.True(bar.activeSelf);
        // Within a round, minions appear one second apart at x = 1, 2 and 3; the next round starts
        // at 22.5 s, 22 s after the first.
        Assert.Equal(new[] { (0.5f, 1f), (1.5f, 2f), (2.5f, 3f), (22.5f, 1f) }, spawns.Take(4));
        Assert.Equal(303, spawns.Count);
    }

    [Fact]
    public void ThePlayerInTheTriggerActivatesTheVillain()
    {
        Level level = new Level(1);
        GameObject zone = Level.New("Zone"), badmash = Hidden("Badmash");
        zone.AddComponent<ActivationScript>().badmash = badmash;
        // Preset to true so the check after one frame shows the script clears it before any
        // trigger.
        ActivationScript.isActivated = true;
        Engine.Frame(frame);
        Assert.False(ActivationScript.isActivated);
        Engine.Enter(zone.AddComponent<BoxCollider>(), level.player.GetComponent<CapsuleCollider>());
        Assert.True(ActivationScript.isActivated);
        Assert.True(badmash.activeSelf);
    }

    [Fact]
    public void FallingBelowMinusTwentyShowsGameOver()
    {
        Level level = new Level(1);
        GameObject gameover = Hidden("GameOver");
        level.player.AddComponent<PlayerFall>().gameover = gameover;
        // Exactly -20 must not end the game while -20.5 must, so the limit is strictly below -20.
        level.player.transform.position = new Vector3(0, -20, 0);
        Engine.Frame(frame);
        Assert.False(gameover.activeSelf);
        level.player.transform.position = new Vector3(0, -20.5f, 0);
        Engine.Frame(frame);
        Assert.True(gameover.activeSelf);
    }

    [Fact]
    public void LandingOnThePlayerClearsTheJump()
    {
        Level level = new Level(1);
        GameObject ground = Level.New("Ground");
        ground.AddComponent<JumpController>();
        // Preset to true so the collision with the player's capsule is what clears it.
        JumpController.jumpOccured = true;
        Engine.Collide(ground.AddComponent<BoxCollider>(), level.player.GetComponent<CapsuleCollider>());
        Assert.False(JumpController.jumpOccured);
    }

    [Fact]
    public void TheFollowTriggerTracksThePlayerButNotItsBoxCollider()
    {
        Level level = new Level(1);
        GameObject follow = Level.New("Follow");
        follow.AddComponent<followingController>();
        Collider box = follow.AddComponent<BoxCollider>(), body = level.player.GetComponent<CapsuleCollider>();
        Engine.Frame(frame);
        // Entry by the player's box collider is ignored, entry by its capsule sets istrigger, and
        // the capsule leaving clears it.
        Engine.Enter(box, level.player.GetComponent<BoxCollider>());
        Assert.False(followingController.istrigger);
        Engine.Enter(box, body);
        Assert.True(followingController.istrigger);
        Engine.Exit(box, body);
        Assert.False(followingController.istrigger);
    }

    [Fact]
    public void TheSwingButtonsShowAndHideTheSwing()
    {
        webchalao buttons = Level.New("Buttons").AddComponent<webchalao>();
        buttons.webswing = Hidden("WebSwing");
        // Called directly with no Level and no frame, so the buttons alone toggle the swing
        // object.
        buttons.webstart();
        Assert.True(buttons.webswing.activeSelf);
        buttons.webstop();
        Assert.False(buttons.webswing.activeSelf);
    }

    [Fact]
    public void ThePowerUpSwapsTheWebAndSilencesTheUsualSound()
    {
        // After one frame the power-up has swapped the webs and hidden the sound, with no trigger
        // or collision delivered.
        Engine.Clear();
        webactivator activator = Level.New("PowerUp").AddComponent<webactivator>();
        (activator.orignalweb, activator.massnuiweb, activator.usualsound) = (Level.New("Web"), Hidden("MassiveWeb"), Level.New("Sound"));
        Engine.Frame(frame);
        Assert.False(activator.orignalweb.activeSelf);
        Assert.True(activator.massnuiweb.activeSelf);
        Assert.False(activator.usualsound.activeSelf);
    }

    [Fact]
    public void TheWheelTurnsTenDegreesAboutItsOwnXEachFrame()
    {
        Engine.Clear();
        GameObject wheel = Level.New("Wheel");
        wheel.AddComponent<wheelRotation>();
        // Starting with yaw 90 the wheel faces +x; two frames of 10° about its local x tilt
        // forward by 20°, giving y = -sin 20° ≈ -0.342 and x = cos 20° ≈ 0.940.
        wheel.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Frame(frame);
        Engine.Frame(frame);
        Vector3 forward = wheel.transform.rotation * Vector3.forward;
        Assert.Equal(-0.342f, forward.y, 3);
        Assert.Equal(0.940f, forward.x, 3);
    }
}
