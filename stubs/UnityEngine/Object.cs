// Stand-in for the game engine (not the engine's code): objects, components, transforms and the
// copying of object trees, as far as the game's scripts and the example use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal int id = ++nextId;
        [NonSerialized] internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) Engine.destroys.Add((obj, Time.time + t));
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Marks the root of the tree even when given a child object, whereas Unity applies
            // this only to root objects and warns otherwise.
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>Every active object of the scenes (GameObject), or every such object's components of that type.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var g in Engine.objects.ToArray())
                if (g.live && g.activeInHierarchy)
                {
                    if (g is T t) list.Add(t);
                    else list.AddRange(g.GetComponents<T>());
                }
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject copy = CopyTree(src, parent, map, made);
            foreach (var pair in map) CopyFields(pair.Key, pair.Value, map);
            copy.name = src.name + "(Clone)";
            foreach (var go in made) foreach (var c in go.components) (c as ICopied)?.AfterCopy(map);
            Engine.Wake(made);
            return original is GameObject ? copy as T : map[original] as T;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var go = new GameObject(src.name, true);
            made.Add(go);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParentLocal(parent, src.transform.localPosition);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObject = go;
                go.components.Add(nc);
                Engine.Register(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map, made);
            return go;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
        static List<FieldInfo> Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) list.Add(f);
            return fieldCache[t] = list;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType()))
            {
                object v = f.GetValue(from);
                if (v is Object o) v = map.TryGetValue(o, out var m) ? m : o;
                else if (v is Array arr)
                {
                    var na = (Array)arr.Clone();
                    if (typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                    v = na;
                }
                f.SetValue(to, v);
            }
        }
    }

    interface ICopied { void AfterCopy(Dictionary<Object, Object> map); }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool asset, kept, awake;
        public string tag = "Untagged";
        public int layer;
        [NonSerialized] public Transform transform;
        bool active = true;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool copy)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            if (!copy && Engine.building) Engine.built.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool live { get { return !destroyed && !transform.root.gameObject.asset; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            var was = new List<GameObject>();
            Collect(this, was, g => g.activeInHierarchy);
            active = value;
            var now = new List<GameObject>();
            Collect(this, now, g => g.activeInHierarchy && !was.Contains(g));
            if (Engine.building || !live) return;
            foreach (var g in now) foreach (var c in g.components) if (c is Animator a) a.Restart();
            Engine.Wake(now);
        }

        static void Collect(GameObject g, List<GameObject> list, Func<GameObject, bool> keep)
        {
            if (keep(g)) list.Add(g);
            foreach (var c in g.transform.children) Collect(c.gameObject, list, keep);
        }

        /// <summary>Marks this tree as an asset (a prefab): it is never woken or updated.</summary>
        public void MakeAsset() { asset = true; }

        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Register(c);
            if (!Engine.building && live && awake && activeInHierarchy) Engine.WakeComponent(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Compares the whole name only; Unity also accepts a path with slashes.
            foreach (var g in Engine.objects) if (g.name == name && g.live && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unknown tag gives null here, unlike Unity, which throws for a tag that is not
            // defined.
            foreach (var g in Engine.objects) if (g.tag == tag && g.live && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        /// <summary>
        /// Assigning does nothing here, whereas in Unity it renames the GameObject.
        /// </summary>
        public new string name { get { return go.name; } set { } }
        public bool CompareTag(string t) { return go.tag == t; }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls no OnEnable or OnDisable, as Unity's enabled property
        /// does.
        /// </summary>
        public bool enabled = true;
        [NonSerialized] internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        Vector3 local;
        Vector3 euler;

        public Transform parent
        {
            get { return parentT; }
            set { Vector3 p = position; SetParentLocal(value, Vector3.zero); position = p; }
        }
        internal void SetParentLocal(Transform p, Vector3 localPos)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            local = localPos;
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public Transform Find(string n)
        {
            // Looks only at direct children by whole name; Unity also takes a path with slashes.
            foreach (var c in children) if (c.gameObject.name == n) return c;
            return null;
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 position
        {
            // Adds the parent's position and ignores the parent's rotation and scale, which Unity
            // applies to the local position.
            get { return parentT == null ? local : parentT.position + local; }
            set { local = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        // Rotation order z, then x, then y, as the engine's euler angles.
        Vector3 Rotated(Vector3 v)
        {
            double x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180, z = euler.z * Math.PI / 180;
            double ax = v.x * Math.Cos(z) - v.y * Math.Sin(z), ay = v.x * Math.Sin(z) + v.y * Math.Cos(z), az = v.z;
            double by = ay * Math.Cos(x) - az * Math.Sin(x), bz = ay * Math.Sin(x) + az * Math.Cos(x);
            return new Vector3((float)(ax * Math.Cos(y) + bz * Math.Sin(y)), (float)by, (float)(-ax * Math.Sin(y) + bz * Math.Cos(y)));
        }
        public Vector3 forward
        {
            get { return Rotated(new Vector3(0, 0, 1)); }
            set
            {
                if (value.magnitude < 1e-6f) return;
                var f = value.normalized;
                eulerAngles = new Vector3((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
            }
        }

        public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }
        public void Translate(float x, float y, float z, Space space)
        {
            var v = new Vector3(x, y, z);
            position = position + (space == Space.Self ? Rotated(v) : v);
        }
        public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
        /// <summary>
        /// Adds the angles to the euler values and ignores space; Unity turns about local or world
        /// axes, which is not simple euler addition in general.
        /// </summary>
        public void Rotate(float x, float y, float z, Space space) { eulerAngles = euler + new Vector3(x, y, z); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// Nothing reads it here, so AddComponent adds no required components, as Unity's does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}
