// Stand-in for the game engine (not the engine's code): the frame loop, the life cycle of scripts,
// Invoke, deferred Destroy, plain box physics messages and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs frames of 0.02 s of game time, in the order the scripts expect.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> built = new List<GameObject>();
        internal static List<Collider> colliders = new List<Collider>();
        internal static List<Rigidbody> bodies = new List<Rigidbody>();
        static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly Dictionary<Type, bool> receivers = new Dictionary<Type, bool>();
        internal static bool building;
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int sceneRequest = -1, activeScene;
        static Dictionary<long, (Collider a, Collider b)> contacts = new Dictionary<long, (Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Exceptions thrown by scripts' callbacks, printed as the engine's console would.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void Step()
        {
            // Each Step is one fixed 0.02 s frame, scaled by timeScale, with exactly one
            // FixedUpdate in it. Unity instead runs FixedUpdate on its own timestep, zero or
            // several times per rendered frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.clock += Time.deltaTime;
            StartPending();
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours()) if (Running(b)) { Begin(b); Call(b, "FixedUpdate"); }
                foreach (var rb in bodies.ToArray()) if (rb.gameObject.live && rb.gameObject.activeInHierarchy) rb.Move(Time.deltaTime);
                Contacts();
            }
            foreach (var b in Behaviours()) if (Running(b)) { Begin(b); Call(b, "Update"); }
            var due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(i => i.due <= Time.time);
            foreach (var i in due) if (i.target != null) Call(i.target, i.method);
            foreach (var g in Live()) foreach (var c in g.components.ToArray()) if (c is Animator a && a.enabled) a.Advance(Time.deltaTime);
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            if (sceneRequest >= 0) { int s = sceneRequest; sceneRequest = -1; Load(s); }
        }

        /// <summary>Starts afresh: no objects, time 0, nothing held, nothing played.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) DestroyNow(g);
            invokes.Clear(); destroys.Clear(); pending.Clear(); contacts.Clear(); Errors.Clear(); AudioSource.Played.Clear();
            Time.clock = 0; Time.timeScale = 1; sceneRequest = -1;
            Input.Clear();
        }

        /// <summary>Loads a scene now: every object not kept goes, then the scene's builder runs.</summary>
        public static void Load(int index)
        {
            foreach (var g in objects.ToArray()) if (!g.transform.root.gameObject.kept) DestroyNow(g);
            activeScene = index;
            building = true;
            built.Clear();
            try { builders[index](); }
            finally { building = false; }
            Wake(built.ToList());
        }

        static IEnumerable<GameObject> Live() { return objects.Where(g => g.live && g.activeInHierarchy).ToList(); }
        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in Live()) foreach (var c in g.components) if (c is MonoBehaviour m && m.enabled) list.Add(m);
            return list;
        }
        static bool Running(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void StartPending()
        {
            while (pending.Any(Running))
                foreach (var b in pending.Where(Running).ToList()) Begin(b);
        }
        static void Begin(MonoBehaviour b)
        {
            if (b.started || !b.awoken) return;
            b.started = true;
            pending.Remove(b);
            Call(b, "Start");
        }

        internal static void Register(Component c)
        {
            if (c is Collider col) colliders.Add(col);
            if (c is Rigidbody rb) bodies.Add(rb);
        }

        internal static void Wake(List<GameObject> list)
        {
            foreach (var g in list)
                if (g.live && g.activeInHierarchy)
                {
                    g.awake = true;
                    foreach (var c in g.components.ToArray()) WakeComponent(c);
                }
        }
        internal static void WakeComponent(Component c)
        {
            if (!(c is MonoBehaviour b) || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; pending.Add(b); Call(b, "Awake"); }
            if (b.enabled) Call(b, "OnEnable");
        }

        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (Type b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        static readonly Dictionary<(Type, string), Action<Component, object>> calls = new Dictionary<(Type, string), Action<Component, object>>();

        /// <summary>Calls a script's method by name, as messages and animation events do.</summary>
        internal static void Call(Component target, string name, object arg = null)
        {
            var key = (target.GetType(), name);
            if (!calls.TryGetValue(key, out var call))
            {
                var m = Method(key.Item1, name);
                if (m != null)
                {
                    var t = Expression.Parameter(typeof(Component));
                    var a = Expression.Parameter(typeof(object));
                    var ps = m.GetParameters().Select(p => Expression.Convert(a, p.ParameterType));
                    call = Expression.Lambda<Action<Component, object>>(Expression.Call(Expression.Convert(t, key.Item1), m, ps), t, a).Compile();
                }
                calls[key] = call;
            }
            if (call == null) return;
            try { call(target, arg); }
            catch (Exception x)
            {
                string msg = x.GetType().Name + ": " + x.Message + " (" + target.GetType().Name + "." + name + ")";
                Errors.Add(msg);
                Console.WriteLine(msg);
            }
        }

        internal static void SendMessage(GameObject g, string name, object arg)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour) Call(c, name, arg);
        }

        static bool Receives(GameObject g)
        {
            foreach (var c in g.components)
            {
                var t = c.GetType();
                if (!receivers.TryGetValue(t, out bool r))
                    receivers[t] = r = c is MonoBehaviour && (Method(t, "OnTriggerEnter") != null || Method(t, "OnTriggerExit") != null || Method(t, "OnCollisionEnter") != null);
                if (r) return true;
            }
            return false;
        }

        /// <summary>
        /// Trigger and collision messages for pairs that start or stop overlapping; the colliders of
        /// one object tree move as one body and never touch each other.
        /// </summary>
        static void Contacts()
        {
            var all = colliders.Where(c => c.enabled && c.gameObject.live && c.gameObject.activeInHierarchy).ToList();
            foreach (var c in all) c.Measure();
            var now = new Dictionary<long, (Collider, Collider)>();
            foreach (var a in all)
            {
                if (!Receives(a.gameObject)) continue;
                foreach (var b in all)
                {
                    if (ReferenceEquals(a, b) || !a.Overlaps(b) || ReferenceEquals(a.transform.root, b.transform.root)) continue;
                    long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
                    now[key] = a.id < b.id ? (a, b) : (b, a);
                }
            }
            foreach (var p in now)
            {
                if (contacts.ContainsKey(p.Key)) continue;
                var (a, b) = p.Value;
                if (a.isTrigger || b.isTrigger)
                {
                    SendMessage(a.gameObject, "OnTriggerEnter", b);
                    SendMessage(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    SendMessage(a.gameObject, "OnCollisionEnter", new Collision(b));
                    SendMessage(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            }
            foreach (var p in contacts)
            {
                var (a, b) = p.Value;
                // Only OnTriggerEnter, OnTriggerExit and OnCollisionEnter are ever sent here.
                // Unity also sends OnCollisionExit and the Stay messages, so scripts relying on
                // those get nothing in this stub.
                if (now.ContainsKey(p.Key) || !(a.isTrigger || b.isTrigger) || !Running(a) || !Running(b)) continue;
                SendMessage(a.gameObject, "OnTriggerExit", b);
                SendMessage(b.gameObject, "OnTriggerExit", a);
            }
            contacts = now;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
                g.transform.SetParentLocal(null, Vector3.zero);
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(c => c.destroyed);
            pending.RemoveAll(c => c.destroyed);
        }
    }

    public static class Time
    {
        internal static double clock;
        public static float time { get { return (float)clock; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Registers the builder that makes the objects of a scene (the scene file's part).</summary>
        public static void SetBuilder(int buildIndex, System.Action build) { Engine.builders[buildIndex] = build; }
        /// <summary>
        /// This stub returns nothing and only records the request, which the end of the next Step
        /// loads in one go. Unity's LoadSceneAsync returns an AsyncOperation and loads over later
        /// frames.
        /// </summary>
        public static void LoadSceneAsync(int buildIndex) { Engine.sceneRequest = buildIndex; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
