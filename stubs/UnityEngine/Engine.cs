// Stand-in for the game engine (not the engine's code): the frame loop, the life cycle of scripts,
// Invoke, deferred Destroy, plain box physics messages and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs frames of 0.02 s of game time, in the order the scripts expect.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> built = new List<GameObject>();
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
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.clock += Time.deltaTime;
            StartPending();
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours()) { Begin(b); Call(b, "FixedUpdate"); }
                foreach (var g in Live()) { var rb = g.GetComponent<Rigidbody>(); if (rb != null) rb.Move(Time.deltaTime); }
                Contacts();
            }
            foreach (var b in Behaviours()) { Begin(b); Call(b, "Update"); }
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
            invokes.Clear(); destroys.Clear(); contacts.Clear(); Errors.Clear(); AudioSource.Played.Clear();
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
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var b in Behaviours()) if (b.awoken && !b.started) { Begin(b); any = true; }
            }
        }
        static void Begin(MonoBehaviour b)
        {
            if (b.started || !b.awoken) return;
            b.started = true;
            Call(b, "Start");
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
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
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

        /// <summary>Calls a script's method by name, as messages and animation events do.</summary>
        internal static void Call(Component target, string name, object arg = null)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e)
            {
                var x = e.InnerException;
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
                if (c is MonoBehaviour && (Method(c.GetType(), "OnTriggerEnter") != null || Method(c.GetType(), "OnTriggerExit") != null
                    || Method(c.GetType(), "OnCollisionEnter") != null)) return true;
            return false;
        }

        static void Contacts()
        {
            var all = new List<Collider>();
            foreach (var g in Live()) foreach (var c in g.components) if (c is Collider col && col.enabled) all.Add(col);
            var now = new Dictionary<long, (Collider, Collider)>();
            foreach (var a in all)
            {
                if (!Receives(a.gameObject)) continue;
                foreach (var b in all)
                {
                    if (a == b || a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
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
        public static void LoadSceneAsync(int buildIndex) { Engine.sceneRequest = buildIndex; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
