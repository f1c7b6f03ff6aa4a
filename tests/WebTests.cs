using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WebTests
{
    const float frame = 1 / 60f;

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
            level.player.GetComponent<MyAnimationsHandler>().WebFireFunction();
            GameObject web = GameObject.Find("Web");
            Engine.Frame(frame);
            Engine.Collide(web.GetComponent<Collider>(), enemy.GetComponent<CapsuleCollider>());
            Assert.True(web.GetComponent<AudioSource>().isPlaying);
            Assert.NotNull(GameObject.Find("Impact"));
            Engine.Frame(frame);
            Assert.Null(GameObject.Find("Web"));
            Assert.Equal(hit == 5 ? "Death" : "HitReaction", Animation(enemy));
            Assert.Equal(hit == 5 ? 1 : 0, GamePlayMenuHandler.EnemiesKilled);
        }
        Assert.Equal(0.2f, enemy.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount, 4);
        Assert.True(enemy.transform.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.Null(enemy.GetComponent<Rigidbody>());
        Assert.Null(enemy.GetComponent<CapsuleCollider>());
        Assert.Null(enemy.GetComponent<SplineController>());
        for (int i = 0; i < 30; i++) Engine.Frame(frame);
        Assert.Null(GameObject.Find("Impact"));
    }

    static string Animation(GameObject body)
    {
        foreach (string state in new[] { "Idle", "Walk", "Run", "Fire", "HitReaction", "hitReaction", "Death" })
            if (body.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state)) return state;
        return null;
    }
}
