// Not Unity's API: the host's side that a scene needs to run on the stand-in, which Unity does
// itself. The frame loop, the physics and trigger messages (delivered by the caller, as there is no
// physics simulation), and the scene's list of objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly List<(float due, MonoBehaviour owner, Action action)> later = new List<(float, MonoBehaviour, Action)>();

        /// <summary>Empties the scene and resets the clock, for a new scene.</summary>
        public static void Clear()
        {
            scene.Clear();
            ignored.Clear();
            later.Clear();
            Time.time = Time.deltaTime = 0;
        }

        /// <summary>Keeps an object and its children out of the scene: no messages, not found.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
            return prefab;
        }

        /// <summary>
        /// Advances the clock; calls OnEnable and Start once before a behaviour's first update, then
        /// FixedUpdate and Update; then runs the Invokes, coroutines and Destroys that are due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> running = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                if (!behaviour.awake) Send(behaviour, "OnEnable");
                behaviour.awake = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in running) Send(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in running) Send(behaviour, "Update");
            for (int i; (i = later.FindIndex(l => l.due <= Time.time)) >= 0;)
            {
                var (_, owner, action) = later[i];
                later.RemoveAt(i);
                if (owner == null || !owner.destroyed) action();
            }
        }

        /// <summary>OnCollisionEnter to both objects, unless a collider is off or gone or the pair is ignored.</summary>
        public static void Collide(Collider a, Collider b) => Contact(a, b, "OnCollisionEnter", other => new Collision { gameObject = other.gameObject });

        public static void Enter(Collider a, Collider b) => Contact(a, b, "OnTriggerEnter", other => other);
        public static void Exit(Collider a, Collider b) => Contact(a, b, "OnTriggerExit", other => other);

        static void Contact(Collider a, Collider b, string message, Func<Collider, object> about)
        {
            if (!a.enabled || !b.enabled || a.destroyed || b.destroyed || !a.gameObject.live || !b.gameObject.live
                || ignored.Contains((a, b)) || ignored.Contains((b, a)))
                return;
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, about(b));
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, about(a));
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.activeInHierarchy).ToList();

        internal static void Later(float delay, MonoBehaviour owner, Action action) => later.Add((Time.time + delay, owner, action));

        /// <summary>Calls a message by name, private or public, as Unity does.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}
