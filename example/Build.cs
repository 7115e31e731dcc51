// Helpers that make scene objects as a scene file would: named objects, placeholder art and sounds,
// colliders, UI pieces and buttons wired to the scripts' methods.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>An asset: a prefab that is never woken; only its copies live.</summary>
    public static GameObject Prefab(string name, float x = 0, float y = 0, float z = 0)
    {
        var g = Obj(name, null, x, y, z);
        g.MakeAsset();
        return g;
    }

    public static T Add<T>(this GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

    public static AudioClip Clip(string name)
    {
        if (!placeholders.TryGetValue("clip:" + name, out var c)) placeholders["clip:" + name] = c = new AudioClip(name);
        return (AudioClip)c;
    }
    public static AudioClip[] Clips(params string[] names) { return names.Select(Clip).ToArray(); }
    public static Sprite Art(string name)
    {
        if (!placeholders.TryGetValue("sprite:" + name, out var s)) placeholders["sprite:" + name] = s = new Sprite(name);
        return (Sprite)s;
    }

    public static T Collide<T>(this GameObject g, float sx, float sy, float sz, bool trigger = false, float cx = 0) where T : Collider, new()
    {
        var c = g.AddComponent<T>();
        c.isTrigger = trigger;
        if (c is BoxCollider b) { b.size = new Vector3(sx, sy, sz); b.center = new Vector3(cx, 0, 0); }
        if (c is CapsuleCollider k) { k.radius = sx / 2; k.height = sy; }
        return c;
    }

    public static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        var t = Obj(name, parent, 0, 0, 0, active).Add<Text>();
        t.text = text;
        return t;
    }

    public static Image Fill(string name, Transform parent, float fill = 1f)
    {
        var i = Obj(name, parent).Add<Image>();
        i.type = Image.Type.Filled;
        i.fillAmount = fill;
        return i;
    }

    public static GameObject Btn(string name, Transform parent, MonoBehaviour target, string method, bool active = true)
    {
        var g = Obj(name, parent, 0, 0, 0, active);
        g.Add<Image>();
        g.Add<Button>().onClick.AddListener(target, method);
        return g;
    }

    /// <summary>A clip event: at that time of the clip, the named method of the object's scripts.</summary>
    public static (float, string) At(float time, string method) { return (time, method); }
}
