// The start: does the engine's and the scene files' part. It builds the scenes from the game's
// scripts, runs the engine stand-in's frames and reads typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Phone control (InputCenter) in the levels.</summary>
    public static bool Phone;

    /// <summary>Starts afresh at the title scene.</summary>
    public static void Open()
    {
        // Reset destroys the objects of any earlier run, empties the queued Invoke and Destroy
        // calls, sets the clock to 0 and releases all input, so calling Open again does not pile a
        // new title scene on top of an old one.
        Engine.Reset();
        // Build index 0 is the title scene and indices 1 to 10 are the levels, so a
        // LoadSceneAsync(n) from the scripts picks the matching builder.
        SceneManager.SetBuilder(0, Scenes.Title);
        for (int i = 1; i <= 10; i++)
        {
            // The copy is needed because a for loop shares one i across its passes; without it
            // every builder would see i after the loop, 11, and build level 11.
            int level = i;
            SceneManager.SetBuilder(i, () => Scenes.Level(level));
        }
        // The title is built and woken at once, so Awake runs here, but Start waits for the first
        // Step, which only a command such as wait or click runs.
        Engine.Load(0);
    }

    public static void Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--phone") Phone = true;
            // The word after "--prefs" is taken as the file name and skipped; a "--prefs" with
            // nothing after it is ignored. It is read before Open so that any PlayerPrefs read
            // during the first Load uses this file.
            if (args[i] == "--prefs" && i + 1 < args.Length) PlayerPrefs.FilePath = args[++i];
        }
        Open();
        // No frames run between lines, so game time moves only when a command steps the engine;
        // the loop ends when standard input ends.
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line, Console.Out);
    }
}

public static class Commands
{
    /// <summary>
    /// The invariant culture makes "0.5" mean one half whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Word i is the mouse button number, and 0 is used when the word is absent, so "click" alone
    /// is button 0. A number above 2 throws IndexOutOfRangeException in Input and is reported as a
    /// bad command.
    /// </summary>
    static int Button(string[] w, int i) { return w.Length > i ? int.Parse(w[i]) : 0; }

    /// <summary>The active object of that name, if any.</summary>
    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static void Run(string line, TextWriter o)
    {
        // Empty entries are dropped, so repeated spaces are harmless. A blank line, or one whose
        // first word starts with #, does nothing.
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            switch (w[0])
            {
                case "wait":
                    // The seconds are turned into 0.02 s frames: "wait 1" runs 50 Steps. The count
                    // does not depend on timeScale, so with timeScale 0 the frames run but the
                    // clock stays still.
                    for (int n = (int)Math.Round(F(w[1]) / 0.02f); n > 0; n--) Engine.Step();
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which is
                    // caught below. Any word other than "down" releases the key.
                    Input.SetKey(Enum.Parse<KeyCode>(w[1]), w[2] == "down");
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                    break;
                case "click":
                    // The press, one Step and the release make a click that GetMouseButtonDown
                    // sees during exactly that frame; the frame's end clears the "down" flag
                    // before the release.
                    Input.SetMouseButton(Button(w, 1), true);
                    Engine.Step();
                    Input.SetMouseButton(Button(w, 1), false);
                    break;
                case "press":
                case "release":
                    // These only change the held state without stepping. A press shows as "down"
                    // during the next frame that some later command runs.
                    Input.SetMouseButton(Button(w, 1), w[0] == "press");
                    break;
                case "ui":
                    // The listeners run directly, with no mouse position or raycast involved. Find
                    // sees only active objects, so a hidden button is reported as missing.
                    var b = Find(w[1])?.GetComponent<UnityEngine.UI.Button>();
                    if (b == null) o.WriteLine("no active button " + w[1]); else b.onClick.Invoke();
                    break;
                case "pointer":
                    Pointer(w, o);
                    break;
                case "slider":
                    var s = Find(w[1])?.GetComponent<Slider>();
                    if (s == null) o.WriteLine("no active slider " + w[1]); else s.value = F(w[2]);
                    break;
                case "show":
                    Show(o);
                    break;
                case "get":
                    o.WriteLine(Get(w[1], w[2], w[3]));
                    break;
                default:
                    o.WriteLine("unknown command: " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only these exception types are reported: missing words, numbers that do not parse,
            // and unknown key or enum names.
            o.WriteLine("bad command: " + line);
        }
    }

    static void Pointer(string[] w, TextWriter o)
    {
        // The words are: an event kind, an object name and an optional "right"; any other third
        // word means the left button.
        var g = Find(w[2]);
        if (g == null) { o.WriteLine("no active object " + w[2]); return; }
        var e = new PointerEventData
        {
            position = Input.mousePosition,
            button = w.Length > 3 && w[3] == "right" ? PointerEventData.InputButton.Right : PointerEventData.InputButton.Left
        };
        // Only the named object's own components get the event, not its parents or children. An
        // unknown event kind calls nothing and prints nothing.
        foreach (var c in g.GetComponents<Component>())
        {
            if (w[1] == "down" && c is IPointerDownHandler d) d.OnPointerDown(e);
            if (w[1] == "up" && c is IPointerUpHandler u) u.OnPointerUp(e);
            if (w[1] == "drag" && c is IDragHandler r) r.OnDrag(e);
            if (w[1] == "enter" && c is IPointerEnterHandler n) n.OnPointerEnter(e);
            if (w[1] == "exit" && c is IPointerExitHandler x) x.OnPointerExit(e);
        }
    }

    /// <summary>One field or property of a component of an active object.</summary>
    public static string Get(string name, string component, string field)
    {
        var g = Find(name);
        // The component is matched by its exact type name, and the first match wins. A missing
        // object or component gives the same message.
        var c = g?.GetComponents<Component>().FirstOrDefault(k => k.GetType().Name == component);
        if (c == null) return "no " + component + " on an active " + name;
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        var t = c.GetType();
        // A field is tried before a property, public or not. A missing member gives null, which
        // Convert.ToString turns into an empty line.
        object v = t.GetField(field, all)?.GetValue(c) ?? t.GetProperty(field, all)?.GetValue(c);
        return v is Array a ? string.Join(", ", a.Cast<object>()) : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    static string P(Vector3 v) { return v.ToString(); }

    public static void Show(TextWriter o)
    {
        o.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "  timeScale " + Time.timeScale);
        foreach (var g in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            // Only the direct parent's name is prefixed, so two objects with the same name under
            // different grandparents print alike.
            string name = (g.transform.parent == null ? "" : g.transform.parent.gameObject.name + "/") + g.name;
            var t = g.GetComponent<Text>();
            if (t != null && !string.IsNullOrEmpty(t.text)) o.WriteLine("text " + name + ": " + t.text);
            var i = g.GetComponent<Image>();
            if (i != null && i.type == Image.Type.Filled) o.WriteLine("fill " + name + ": " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            if (g.GetComponent<Sun>() != null) o.WriteLine("sun " + P(g.transform.position));
            if (g.GetComponent<Stuff>() != null) o.WriteLine("loot " + g.GetComponent<Stuff>().type + " " + P(g.transform.position));
            if (g.CompareTag("Plants")) o.WriteLine("plant " + g.name + " " + P(g.transform.position) + " health " + g.GetComponent<Plants>().Health);
            if (g.CompareTag("Enemy")) o.WriteLine("enemy " + g.name + " " + P(g.transform.position) + " health " + g.GetComponent<Enemy>().Health);
            if (g.CompareTag("Player")) o.WriteLine("player " + g.name + " " + P(g.transform.position) + " health " + g.GetComponent<Player_Steve>().Health);
        }
        if (SlotManager.instance != null)
            for (int k = 0; k < SlotManager.instance.slots.Length; k++)
            {
                var s = SlotManager.instance.slots[k];
                // ItemID 0 marks an empty slot. Other ids are printed through the Stuff.Type enum,
                // as is the item held on the cursor.
                if (s.ItemID != 0) o.WriteLine("slot " + k + ": item " + (Stuff.Type)s.ItemID + " x" + s.Amount + " wear " + s.Itemdurable + "/" + s.ItemMaxDurable);
            }
        if (ItemDrag.Instance != null && ItemDrag.Instance.ItemId != 0)
            o.WriteLine("cursor: item " + (Stuff.Type)ItemDrag.Instance.ItemId + " x" + ItemDrag.Instance.ItemAmount);
        o.WriteLine("sounds: " + string.Join(", ", AudioSource.Played));
        // The list is cleared after printing, so each show lists only the sounds played since the
        // previous show or since Reset.
        AudioSource.Played.Clear();
    }
}
