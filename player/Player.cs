// The console player: the host's part of Unity. It builds a scene by name, runs frames and feeds
// the input that its commands (one a line, on standard input) give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// Builds the scene named by the first argument, or MainMenu when there is none, then runs one
    /// command per input line until input ends or Application.Quit sets the quit flag.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "MainMenu");
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;) Run(line);
    }

    // Builds the named scene afresh and shows its first frame.
    public static void Start(string level)
    {
        // The old scene is destroyed and the clock reset before the level table is filled, so a
        // restart never sees objects or time left from the last run.
        Engine.Clear();
        Time.time = 0;
        Time.timeScale = 1;
        Application.quit = false;
        Scenes.Register();
        // LoadLevel only records a level that Register put in the table, so an unknown name leaves
        // loading null: nothing is built, and the frame below runs on an empty scene.
        Application.LoadLevel(level);
        if (Application.loading != null) Application.Build();
        Frames(1);
    }

    static void Frames(int count)
    {
        // Stops at once when a frame asks to quit, so "frames 100" may run fewer than 100.
        for (int i = 0; i < count && !Application.quit; i++) Engine.Frame();
    }

    public static void Run(string line)
    {
        // Drops everything after '#', then splits on whitespace, keeping double-quoted text as one
        // word without its quotes: send "Main Camera" Fire 2 gives send, Main Camera, Fire and 2.
        string[] words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (words.Length == 0) return;
        // A missing count means 1; a word that is not an integer throws FormatException, which the
        // catch below reports.
        int Count(int at) => words.Length > at ? int.Parse(words[at]) : 1;
        // The invariant culture makes "0.5" parse the same under any system locale.
        float Number(int at) => float.Parse(words[at], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "frames": Frames(Count(1)); break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(words[1]);
                    Input.keys.Add(key);
                    // Input.NextFrame copies the key set at the start of each frame, so "key
                    // LeftArrow 3" holds the key for 3 frames, with GetKeyDown true only in the
                    // first.
                    Frames(Count(2));
                    Input.keys.Remove(key);
                    // One more frame with the key gone is what makes GetKeyUp true for scripts.
                    Frames(1);
                    break;
                case "click":
                    Input.mouse = true;
                    // Coordinates are screen pixels from the bottom left, the same space
                    // GUIElement.HitTest and ScreenPointToRay take.
                    Input.mouseAt = new Vector3(Number(1), Number(2), 0);
                    Frames(Count(3));
                    Input.mouse = false;
                    // The frame after release is where SendMouseEvents sends OnMouseUp.
                    Frames(1);
                    break;
                case "touch":
                    Input.finger = new Vector2(Number(1), Number(2));
                    Frames(Count(3));
                    Input.finger = null;
                    // With the finger lifted, this frame reports the touch as Ended at its last
                    // position.
                    Frames(1);
                    break;
                // Tilt stays until the next tilt command and runs no frame.
                case "tilt": Input.acceleration = new Vector3(Number(1), Number(2), Number(3)); break;
                // The optional fourth word goes as a float; Engine.Send converts it to the
                // method's parameter type.
                case "send": Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)Number(3) : null); break;
                case "get":
                    MemberInfo read = Member(words, out object target);
                    // For a static member the target is ignored by GetValue.
                    Console.WriteLine(read is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)read).GetValue(target));
                    break;
                case "set":
                    MemberInfo member = Member(words, out object owner);
                    // The value is the fifth word: set Object Component member value.
                    if (member is FieldInfo field) field.SetValue(owner, Parse(words[4], field.FieldType));
                    else ((PropertyInfo)member).SetValue(owner, Parse(words[4], ((PropertyInfo)member).PropertyType));
                    break;
                case "show": Show(); break;
                default: Console.WriteLine($"unknown command: {words[0]}"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            Console.WriteLine($"cannot do '{line.Trim()}': {e.Message}");
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no active object {name}");

    // A field or property of a component, public or not, static too, as the inspector shows it.
    static MemberInfo Member(string[] words, out object target)
    {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        // A component matches by its own type name or any base type name, and the first match in
        // component order wins, so "Collider" finds the first component deriving from a type of
        // that name.
        target = Find(words[1]).components.FirstOrDefault(c => TypeNames(c.GetType()).Contains(words[2]))
            ?? throw new ArgumentException($"{words[1]} has no {words[2]}");
        // The walk up base types is needed because GetField and GetProperty do not return private
        // members declared in a base class.
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MemberInfo m = (MemberInfo)t.GetField(words[3], all) ?? t.GetProperty(words[3], all);
            if (m != null) return m;
        }
        throw new ArgumentException($"{words[2]} has no {words[3]}");
    }

    static IEnumerable<string> TypeNames(Type type)
    {
        for (; type != null; type = type.BaseType) yield return type.Name;
    }

    static object Parse(string text, Type type)
    {
        // Vectors are written "x,y,z" with no spaces, since a space would split the word.
        if (type != typeof(Vector3)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }

    // The level and time, each active object, and the GUI buttons of the last frame; every
    // rectangle in pixels from the bottom left.
    static void Show()
    {
        Console.WriteLine($"level {Application.loadedLevel}, time {Time.time:0.00}, timeScale {Time.timeScale:G3}");
        foreach (GameObject o in Engine.objects.Where(o => o.active))
        {
            string line = $"{o.name} {o.transform.position}";
            foreach (Component c in o.components)
            {
                if (c is GUIElement e) line += $" rect {e.pixelInset}";
                if (c is GUIText t) line += $" text \"{t.text}\" font {t.fontSize}";
                if (c is TextMesh m) line += $" text \"{m.text}\" font {m.fontSize}";
                if (c is Renderer r && !r.enabled) line += " renderer off";
                if (c is Camera cam && !cam.enabled) line += " camera off";
            }
            Console.WriteLine(line);
        }
        foreach ((Rect r, string text) in GUI.buttons)
            Console.WriteLine($"button \"{text}\" {new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height)}");
    }
}
