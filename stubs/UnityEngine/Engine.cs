// Stand-in for the Unity engine, not Unity: the host's frame loop, messages by name, Invoke,
// coroutines and plain box physics. Engine.Frame is the one member Unity does not have.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const float Gravity = 9.81f, Touch = 1e-4f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();
        internal static double now;
        internal static string sceneToLoad;
        static readonly List<Pending> pending = new List<Pending>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frame;

        /// <summary>An Invoke (method set) or a coroutine waiting to go on.</summary>
        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int afterFrame;
        }

        /// <summary>Runs one frame of the given length with these keys held.</summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            frame++;
            previous = held;
            held = new HashSet<KeyCode>(keys);
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            // Awake waits for the next Frame call here; Unity calls it as soon as an active object
            // gets the script, inside AddComponent or Instantiate.
            foreach (MonoBehaviour b in Running())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Running())
                if (b.awoken && !b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame here, with the frame's deltaTime; Unity runs it at a
            // fixed timestep, as many times per frame as time allows, zero included.
            foreach (MonoBehaviour b in Running())
                if (b.started) Call(b, "FixedUpdate");
            Step(Time.deltaTime);
            foreach (MonoBehaviour b in Running())
                if (b.started) Call(b, "Update");
            RunPending();
            while (doomed.Count > 0)
            {
                List<GameObject> batch = doomed.ToList();
                doomed.Clear();
                batch.ForEach(Kill);
            }
            if (sceneToLoad != null) LoadScene();
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.gameObject.activeInHierarchy) yield return b;
        }

        internal static List<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToList();

        /// <summary>Calls a method by name at any access level; false when the behaviour has none.</summary>
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return false;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        internal static void Send(GameObject o, string name, params object[] args)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, name, args);
        }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay) =>
            pending.Add(new Pending { owner = owner, method = method, routine = routine, due = now + delay, afterFrame = routine == null ? 0 : frame });

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) Schedule(owner, null, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static void RunPending()
        {
            // Coroutines carry on here after their object is deactivated; Unity stops an object's
            // coroutines when it becomes inactive.
            foreach (Pending p in pending.Where(p => now + 1e-6 >= p.due && frame > p.afterFrame).OrderBy(p => p.due).ToList())
            {
                pending.Remove(p);
                if (p.routine != null) Resume(p.owner, p.routine);
                else if (!Call(p.owner, p.method))
                    Console.Error.WriteLine($"Trying to Invoke method: {p.owner.GetType().Name}.{p.method} couldn't be called.");
            }
        }

        internal static void Destroy(GameObject o) => doomed.Add(o);

        static void Kill(GameObject o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            o.transform.children.ToList().ForEach(child => Kill(child.gameObject));
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
            objects.Remove(o);
            behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, o));
            pending.RemoveAll(p => ReferenceEquals(p.owner.gameObject, o));
            contacts.RemoveWhere(c => ReferenceEquals(c.Item1.gameObject, o) || ReferenceEquals(c.Item2.gameObject, o));
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone starts active and gets no children, even when the original is inactive;
            // Unity's clone keeps the original's active state and copies its whole hierarchy.
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in original.components.Skip(1)) clone.Attach(c.Copy());
            return clone;
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            objects.Where(o => !o.keepOnLoad).ToList().ForEach(Kill);
            SceneManager.Loaded(name);
        }

        /// <summary>Moves the bodies, then sends enter and exit messages for boxes that meet and part.</summary>
        static void Step(float dt)
        {
            List<GameObject> live = Live();
            foreach (Rigidbody2D body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                Vector2 v = body.velocity;
                v.y -= Gravity * body.gravityScale * dt;
                body.velocity = v;
                body.transform.position += v * dt;
            }
            List<BoxCollider2D> boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            contacts.RemoveWhere(c => !boxes.Contains(c.Item1) || !boxes.Contains(c.Item2));
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject) continue;
                    // Any two boxes meet here, whether or not they have bodies; in Unity, contact
                    // messages need a Rigidbody2D on at least one of the two.
                    bool trigger = a.isTrigger || b.isTrigger;
                    (float ox, float oy) = Overlap(a, b);
                    if (ox < -Touch || oy < -Touch)
                    {
                        if (contacts.Remove((a, b))) Meet(a, b, trigger, "Exit");
                        continue;
                    }
                    if (!trigger) { PushOut(a, b); PushOut(b, a); }
                    if (contacts.Add((a, b))) Meet(a, b, trigger, "Enter");
                }
        }

        static (float, float) Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return ((a.size.x + b.size.x) / 2 - Math.Abs(pa.x - pb.x), (a.size.y + b.size.y) / 2 - Math.Abs(pa.y - pb.y));
        }

        static void Meet(BoxCollider2D a, BoxCollider2D b, bool trigger, string phase)
        {
            if (trigger)
            {
                Send(a.gameObject, "OnTrigger" + phase + "2D", b);
                Send(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
                Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a));
            }
        }

        /// <summary>A body is pushed out of a box without a body along the shallower axis and loses its speed into it.</summary>
        static void PushOut(BoxCollider2D mover, BoxCollider2D other)
        {
            Rigidbody2D body = mover.GetComponent<Rigidbody2D>();
            (float ox, float oy) = Overlap(mover, other);
            // Two bodies never push each other apart here; in Unity two dynamic bodies collide and
            // separate.
            if (body == null || other.GetComponent<Rigidbody2D>() != null || ox <= 0 || oy <= 0) return;
            Vector3 pm = mover.transform.position, po = other.transform.position;
            Vector2 v = body.velocity;
            if (ox < oy)
            {
                float side = pm.x >= po.x ? 1 : -1;
                mover.transform.position = pm + new Vector3(side * ox, 0);
                if (v.x * side < 0) v.x = 0;
            }
            else
            {
                float side = pm.y >= po.y ? 1 : -1;
                mover.transform.position = pm + new Vector3(0, side * oy);
                if (v.y * side < 0) v.y = 0;
            }
            body.velocity = v;
        }
    }

    public enum KeyCode { A, D, S, W, J, K, Space, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Engine.held.Contains(key) && Engine.previous.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }
}
