// Stand-in for the game engine (not the engine's code): animators with clips that fire animation
// events, sound sources that record what they play, blank placeholder assets, renderers, the
// top-down camera, input, Resources and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour, ICopied
    {
        Dictionary<string, int> values = new Dictionary<string, int>();
        List<Clip> clips = new List<Clip>();

        class Clip
        {
            public string param;
            public int value;
            public float length, time;
            public bool loop;
            public (float time, string method)[] events;
        }

        public void SetBool(string name, bool v) { values[name] = v ? 1 : 0; }
        public bool GetBool(string name) { return GetInteger(name) != 0; }
        public void SetInteger(string name, int v) { values[name] = v; }
        public int GetInteger(string name) { return values.TryGetValue(name, out int v) ? v : 0; }

        /// <summary>
        /// Adds a clip that runs while the parameter has that value (always, with no parameter); a
        /// parameter written "A=1,B=0" names several conditions that must all hold.
        /// </summary>
        public void AddClip(string param, int value, float length, bool loop, params (float time, string method)[] events)
        {
            clips.Add(new Clip { param = param, value = value, length = length, loop = loop, events = events });
        }

        bool Holds(Clip c)
        {
            if (c.param == null) return true;
            if (!c.param.Contains('=')) return GetInteger(c.param) == c.value;
            return c.param.Split(',').All(p => GetInteger(p.Split('=')[0]) == int.Parse(p.Split('=')[1]));
        }

        void ICopied.AfterCopy(Dictionary<Object, Object> map)
        {
            values = new Dictionary<string, int>(values);
            clips = clips.Select(c => new Clip { param = c.param, value = c.value, length = c.length, loop = c.loop, events = c.events }).ToList();
        }

        internal void Restart() { foreach (var c in clips) c.time = 0; }

        internal void Advance(float dt)
        {
            foreach (var c in clips.ToArray())
            {
                if (!Holds(c)) { c.time = 0; continue; }
                if (dt <= 0 || (!c.loop && c.time >= c.length)) continue;
                float from = c.time, to = from + dt;
                if (!c.loop)
                {
                    c.time = Math.Min(to, c.length);
                    Fire(c, from, c.time, to >= c.length);
                }
                else
                {
                    c.time = to >= c.length ? to - c.length : to;
                    Fire(c, from, Math.Min(to, c.length), false);
                    if (to >= c.length) Fire(c, 0, c.time, false);
                }
            }
        }

        void Fire(Clip c, float from, float to, bool end)
        {
            foreach (var e in c.events)
            {
                if (!enabled || destroyed || !gameObject.activeInHierarchy) return;
                if (e.time >= from && (e.time < to || (end && e.time <= to))) Engine.SendMessage(gameObject, e.method, null);
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Names of the clips played since the list was last cleared.</summary>
        public static readonly List<string> Played = new List<string>();
        public float volume = 1f;
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Played.Add(clip.name);
        }
    }

    public class Renderer : Behaviour
    {
        Material shared;
        int owner;
        /// <summary>Each renderer gets its own copy of the material the first time it is asked for.</summary>
        public Material material
        {
            get
            {
                if (owner != id) { shared = new Material(shared == null ? "Material" : shared.name) { color = shared == null ? Color.white : shared.color }; owner = id; }
                return shared;
            }
            set { shared = value; owner = 0; }
        }
    }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    /// <summary>Looks straight down: a screen point (x, y) is the world point x, z.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, transform.position.y, p.y), Vector3.down); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Registers an asset under a path, as a Resources folder would hold it.</summary>
        public static void Register(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path, Type type)
        {
            return assets.TryGetValue(path, out var a) && type.IsInstanceOfType(a) ? a : null;
        }
    }

    /// <summary>Integer settings kept in a plain text file, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static string file = "progress.prefs";
        static Dictionary<string, int> values;

        /// <summary>The file the values live in; a test points it at its own.</summary>
        public static string FilePath { get { return file; } set { file = value; values = null; } }

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                }
            return values;
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static void Save() { File.WriteAllLines(file, Values().Select(p => p.Key + "=" + p.Value)); }
    }

    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly bool[] held = new bool[3], down = new bool[3];
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }

        /// <summary>Holds or releases a key (what the user types stands in for the keyboard).</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) keys.Add(key); else keys.Remove(key);
        }
        /// <summary>Holds or releases a mouse button; a press counts as "down" in the next frame.</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !held[button]) down[button] = true;
            held[button] = pressed;
        }
        internal static void EndFrame() { Array.Clear(down, 0, 3); }
        internal static void Clear() { keys.Clear(); Array.Clear(held, 0, 3); EndFrame(); mousePosition = Vector3.zero; }
    }
}
