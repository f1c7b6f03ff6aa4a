using UnityEngine;

// What the tests do as the host: frames, the shoot button, and reading the animator's state.
static class Host
{
    public const float frame = 1 / 60f;

    public static bool Plays(GameObject body, string state) => body.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    /// <summary>Presses shoot and delivers the web's collision with target once it has flown a frame.</summary>
    public static GameObject ShootAt(Level level, Collider target)
    {
        level.player.GetComponent<MyAnimationsHandler>().WebFireFunction();
        GameObject web = GameObject.Find("Web");
        Engine.Frame(frame);
        Engine.Collide(web.GetComponent<Collider>(), target);
        Engine.Frame(frame);
        return web;
    }
}
