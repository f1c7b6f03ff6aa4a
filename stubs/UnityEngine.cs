// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts in
// src/ call, written from those callers. No physics simulation, rendering, path finding,
// animation clips or sound: the host's side of a frame is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies the object with its components and children into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Carried out at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // A plain reference test: a destroyed object is not null here and can be queued again,
            // unlike Unity, whose == makes destroyed objects equal null.
            if (obj != null) Engine.Later(t, null, obj.Remove);
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => activeInHierarchy && Engine.scene.Contains(this);

        /// <summary>
        /// Only enabling sends anything, and only to this object's own behaviours: no OnDisable,
        /// and children get no OnEnable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.awake = true;
                    Engine.Send(behaviour, "OnEnable");
                }
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls no Awake or OnEnable; the new behaviour first gets OnEnable and Start at the next
        /// Engine.Frame, unlike Unity, which runs Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
                copy.components.Add(component.Copy(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal override void Remove()
        {
            base.Remove();
            Engine.scene.Remove(this);
            foreach (Component component in components) component.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component Copy(GameObject owner)
        {
            // A shallow copy: fields that point at the original's children still point there,
            // unlike Unity's Instantiate, which remaps references inside the copied hierarchy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        Vector3 place;
        /// <summary>
        /// A plain field: setting it neither turns the children nor moves them about the parent,
        /// unlike Unity.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Children move along with their parent.</summary>
        public Vector3 position
        {
            get => place;
            set
            {
                foreach (Transform child in children) child.position += value - place;
                place = value;
            }
        }

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.Later(time, this, () => Engine.Send(this, methodName));

        /// <summary>Runs the routine up to its first yield now, the rest as its WaitForSeconds fall due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds is due at once, so inside Engine.Frame's due
            // loop it resumes in the same frame, where Unity waits for the next.
            if (routine.MoveNext())
                Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine(routine));
        }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Rigidbody : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2) => Engine.ignored.Add((collider1, collider2));
    }

    public class Animator : Behaviour
    {
        string state;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// The state changes only through Play, and at once; the bools drive no transitions, unlike
        /// a Unity controller, and before any Play IsName is false for every name.
        /// </summary>
        public void Play(string stateName) => state = stateName;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        internal override Component Copy(GameObject owner)
        {
            Animator copy = (Animator)base.Copy(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) => this.state = state;
        public bool IsName(string name) => state == name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never goes back to false, unlike Unity, where it ends with the clip.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees, applied about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        /// <summary>Faces along forward with no roll; a zero forward gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0) return identity;
            double degrees = 180 / Math.PI;
            return Euler((float)(-Math.Asin(forward.y / length) * degrees), (float)(Math.Atan2(forward.x, forward.z) * degrees), 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Records its destination; it does not move the body.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float stoppingDistance;
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only so that the scripts' using resolves; they call none of it.</summary>
    public static class SceneManager { }
}
