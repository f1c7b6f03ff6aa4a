// The host's part that level 1's scene holds in Unity: its objects, built from the project's own
// classes and wired as the scene wires them. The tests build their scenes with it too.
using System.Collections.Generic;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one playable scene; the constructor calls Engine.Clear first, so an earlier Level's
/// objects, timers and ignored collider pairs are dropped and only the newest Level is live.
/// </summary>
public class Level
{
    /// <summary>
    /// web and bullet are templates taken out of the scene by Engine.Prefab, so GameObject.Find
    /// only ever sees the copies that Instantiate makes from them.
    /// </summary>
    public readonly GameObject player, web, bullet, flash, levelcomplete;
    public readonly Image health;
    public readonly Text webCount;
    public readonly List<GameObject> robbers = new List<GameObject>();

    public Level(int number)
    {
        Engine.Clear();
        New("LevelHandler").AddComponent<LevelHandler>().levelNumber = number;
        New("Webs").AddComponent<Numberofwebs>();
        GameObject label = New("WebCount");
        webCount = label.AddComponent<Text>();
        label.AddComponent<Improveitman>().text = webCount;

        levelcomplete = New("LevelComplete");
        // Starts inactive; Program treats its activeSelf as the sign that the level was finished.
        levelcomplete.SetActive(false);
        New("MenusHandler").AddComponent<GamePlayMenuHandler>().levelcomplete = levelcomplete;
        New("Healthchecker").AddComponent<Healthchecker>();
        GameObject bar = New("PlayerHealth");
        health = bar.AddComponent<Image>();
        bar.AddComponent<PlayerHealthHandler>();
        flash = New("HitFlash", parent: New("GameCanvas", "gamecanvas").transform);
        flash.AddComponent<showhidehealt>();
        flash.SetActive(false);

        player = New("Player", "Player");
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<CapsuleCollider>();
        // The player is still at the origin here, so the target lands at (0, 1, 0); Program finds
        // it by name and waits for a bullet to reach it.
        New("target", parent: player.transform).transform.position = new Vector3(0, 1, 0);
        web = Engine.Prefab(New("Web"));
        // Impact is not a child of Web, so it needs its own Prefab call to stay out of the scene.
        web.AddComponent<WebMovement>().effect = Engine.Prefab(New("Impact"));
        web.AddComponent<BoxCollider>();
        web.AddComponent<AudioSource>();
        MyAnimationsHandler shooter = player.AddComponent<MyAnimationsHandler>();
        shooter.spawnPoint = New("WebSpawn", parent: player.transform).transform;
        shooter.web = web;

        bullet = Engine.Prefab(New("Bullet"));
        bullet.AddComponent<BulletMovementScript>();
        bullet.AddComponent<BoxCollider>();
        bullet.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Every GameObject joins the scene in its constructor; a null parent leaves it at the root.
    /// </summary>
    public static GameObject New(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject created = new GameObject(name) { tag = tag };
        created.transform.SetParent(parent);
        return created;
    }

    /// <summary>
    /// An enemy as the scene holds it: its bar as child 0, the death effect under child 1, the muzzle
    /// as child 2, a body CapsuleCollider and a BoxCollider for its trigger.
    /// </summary>
    public GameObject Enemy(string tag, Vector3 position)
    {
        GameObject enemy = New("Enemy", tag);
        Image bar = New("Bar", parent: enemy.transform).AddComponent<Image>();
        // Tag Enemy2 gets IndividualEnemyHealth1 and any other tag gets IndividualEnemyHealth, the
        // one Program and the tests read isDead from.
        if (tag == "Enemy2") enemy.AddComponent<IndividualEnemyHealth1>().healthimage = bar;
        else enemy.AddComponent<IndividualEnemyHealth>().healthimage = bar;
        // Children are added in a fixed order (Bar, Effects, Muzzle) because Robber and the tests
        // reach the muzzle as GetChild(2); adding a child earlier would shift it.
        New("DeathEffect", parent: New("Effects", parent: enemy.transform).transform).SetActive(false);
        New("Muzzle", parent: enemy.transform).SetActive(false);
        enemy.AddComponent<SplineController>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<BoxCollider>();
        // Set after the children exist, so the position setter carries them along: at (30, 0, 40)
        // the bar, effects and muzzle all move from the origin to (30, 0, 40).
        enemy.transform.position = position;
        return enemy;
    }

    public GameObject Robber(Vector3 position)
    {
        GameObject robber = Enemy("Enemy", position);
        RobberHandler handler = robber.AddComponent<RobberHandler>();
        // The muzzle doubles as the spawn point, so each bullet starts where the muzzle is.
        handler.muzzle = robber.transform.GetChild(2).gameObject;
        handler.spawnPoint = handler.muzzle.transform;
        handler.bullet = bullet;
        robbers.Add(robber);
        return robber;
    }
}
