// The start: the host's part for level 1. It builds the level, then plays it on the stand-in's
// frame loop: the player walks into each robber's trigger, takes its shot and webs it down.
using System;
using UnityEngine;

const float frame = 1 / 60f;
Level level = new Level(1);
for (int i = 0; i < 4; i++) level.Robber(new Vector3(30 * i, 0, 40));
Engine.Frame(frame);

Collider body = level.player.GetComponent<CapsuleCollider>();
Transform target = GameObject.Find("target").transform;
MyAnimationsHandler shooter = level.player.GetComponent<MyAnimationsHandler>();
foreach (GameObject robber in level.robbers)
{
    level.player.transform.position = robber.transform.position - new Vector3(0, 0, 20);
    Engine.Enter(robber.GetComponent<BoxCollider>(), body);
    Engine.Frame(frame);

    // Fire's animation event, then the bullet flies until it reaches the target.
    if (robber.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Fire")) robber.GetComponent<RobberHandler>().RobberFire();
    GameObject bullet = GameObject.Find("Bullet");
    do Engine.Frame(frame); while (Vector3.Distance(bullet.transform.position, target.position) > 0);
    Engine.Collide(bullet.GetComponent<Collider>(), body);

    while (!robber.GetComponent<IndividualEnemyHealth>().isDead)
    {
        shooter.spawnPoint.LookAt(robber.transform);
        shooter.WebFireFunction();
        GameObject web = GameObject.Find("Web");
        do Engine.Frame(frame); while (Vector3.Distance(web.transform.position, robber.transform.position) > 10);
        Engine.Collide(web.GetComponent<Collider>(), robber.GetComponent<CapsuleCollider>());
        Engine.Frame(frame);
    }
}
Engine.Frame(frame);

Console.WriteLine($"kills: {GamePlayMenuHandler.EnemiesKilled}, webs left: {MyAnimationsHandler.webb} (label \"{level.webCount.text}\"), " +
    $"player health: {level.health.fillAmount:0.000}, level complete shown: {level.levelcomplete.activeSelf}");
return GamePlayMenuHandler.EnemiesKilled == 4 && level.levelcomplete.activeSelf ? 0 : 1;
