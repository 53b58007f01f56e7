// Stand-in for Unity's Input, Screen and PlayerPrefs (UnityEngine): the player sets what is held
// for each frame; PlayerPrefs keeps its values in a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only these keys exist here, unlike Unity's full KeyCode set.
    /// </summary>
    public enum KeyCode { None, UpArrow, DownArrow, RightArrow, LeftArrow, Escape, Menu, P, S, W, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // What the player holds for the next frame.
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouse;
        internal static Vector3 mouseAt;
        internal static Vector2? finger;
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>();
        static bool mouseHeld, mouseWasHeld, fingerWasDown;
        static GameObject mouseTarget;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static Vector3 acceleration;

        internal static void NextFrame()
        {
            wasHeld = held;
            held = new HashSet<KeyCode>(keys);
            mouseWasHeld = mouseHeld;
            mouseHeld = mouse;
            mousePosition = mouseAt;
            if (finger is Vector2 f) touches = new[] { new Touch { position = f, phase = fingerWasDown ? TouchPhase.Stationary : TouchPhase.Began } };
            else touches = fingerWasDown ? new[] { new Touch { position = touches[0].position, phase = TouchPhase.Ended } } : new Touch[0];
            fingerWasDown = finger != null;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !wasHeld.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && wasHeld.Contains(key);

        /// <summary>
        /// Axes jump straight to -1, 0 or 1, and any other axis name gives 0, unlike Unity's
        /// default axes, which ramp.
        /// </summary>
        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow)
            : axisName == "Vertical" ? Axis(KeyCode.UpArrow, KeyCode.DownArrow) : 0;

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);

        /// <summary>
        /// Only button 0 is ever held in this stub.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseWasHeld;
        internal static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;

        // OnMouseDown goes to the GUIElement under the mouse, else to the collider that the main
        // camera's ray hits; OnMouseUp to the same object when the button is let go.
        internal static void SendMouseEvents()
        {
            if (GetMouseButtonDown(0))
            {
                Component element = Engine.Live().OfType<GUIElement>().FirstOrDefault(e => e.HitTest(mousePosition));
                RaycastHit hit;
                if (element) mouseTarget = element.gameObject;
                else if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit, float.PositiveInfinity)) mouseTarget = hit.transform.gameObject;
                else mouseTarget = null;
                if (mouseTarget) mouseTarget.SendMessage("OnMouseDown");
            }
            if (GetMouseButtonUp(0) && mouseTarget)
            {
                mouseTarget.SendMessage("OnMouseUp");
                mouseTarget = null;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the real window.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values go to a tab-separated text file, not Unity's platform storage.
        /// </summary>
        internal static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        // Reads the values that the last Save wrote to file.
        internal static void Load(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (!File.Exists(file)) return;
            foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
                values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
        }

        static Dictionary<string, object> Values()
        {
            if (values == null) Load(file);
            return values;
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static string GetString(string key, string defaultValue) => Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => Values()[key] = value;
        public static void SetInt(string key, int value) => Values()[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Values().Select(kv => $"{kv.Key}\t{(kv.Value is int ? "int" : "string")}\t{kv.Value}"));
        }
    }
}
