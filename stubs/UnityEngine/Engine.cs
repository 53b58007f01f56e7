// Stand-in for the frame loop that Unity itself runs, and for Time, Application, Debug and
// iPhoneSettings (UnityEngine). The player builds the scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        static double fixedTime;

        internal static IEnumerable<Component> Live() =>
            objects.ToList().Where(o => o.active && !o.destroyed).SelectMany(o => o.components.ToList()).Where(c => !c.destroyed);

        static IEnumerable<MonoBehaviour> Scripts() => Live().OfType<MonoBehaviour>().Where(m => m.enabled);

        internal static void Frame()
        {
            frame++;
            Input.NextFrame();
            // Every frame advances game time by a fixed 0.02 seconds times timeScale, unlike
            // Unity, where deltaTime follows the real time a frame took.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Scripts().Where(m => !m.started).ToList())
            {
                m.started = true;
                Send(m, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= step - 1e-6; fixedTime -= step)
            {
                float frameDelta = Time.deltaTime;
                Time.deltaTime = step;
                foreach (MonoBehaviour m in Scripts().Where(m => m.started)) Send(m, "FixedUpdate");
                Physics.Step();
                Time.deltaTime = frameDelta;
            }
            Input.SendMouseEvents();
            foreach (MonoBehaviour m in Scripts().Where(m => m.started)) Send(m, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (c.frame < frame && Time.time >= c.resumeAt && (!c.owner || !c.Step())) coroutines.Remove(c);
            GUI.buttons.Clear();
            foreach (MonoBehaviour m in Scripts().Where(m => m.started)) Send(m, "OnGUI");
            foreach (var d in destroys.ToList())
            {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (Application.loading != null) Application.Build();
        }

        // Destroys an object at once: a GameObject with its children, or one component.
        internal static void Remove(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
                foreach (Component c in go.components.Skip(1).ToList()) Remove(c);
                go.transform.parent = null;
                go.transform.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // Only OnDisable is sent; Unity also sends OnDestroy to a destroyed MonoBehaviour,
                // which this stub never does.
                if (c is MonoBehaviour && c.gameObject.active) Send(c, "OnDisable");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Clear()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Remove(o);
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            GUI.buttons.Clear();
        }

        // Copies a GameObject with its components' field values and its children, inactive.
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, ownActive = false };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component cc = (Component)c.MemberwiseCopy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour m) m.started = false;
                copy.components.Add(cc);
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform).ownActive = child.gameObject.ownActive;
            return copy;
        }

        // Calls a message by name on one component, as Unity does: public or not, a coroutine
        // when it returns IEnumerator; an exception is printed and play goes on.
        internal static void Send(Component c, string name, object value = null)
        {
            MethodInfo method = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                object[] args = parameters.Length == 0 ? null
                    : new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
                object result = method.Invoke(c, args);
                if (result is IEnumerator routine && c is MonoBehaviour m) m.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Debug.Log((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Application
    {
        internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string loadedLevel, loading;
        internal static bool quit;

        public static void LoadLevel(string name)
        {
            if (levels.ContainsKey(name)) loading = name;
            else Debug.Log($"Level '{name}' (-1) couldn't be loaded because it is not in the build.");
        }

        // Destroys the scene and builds the level asked for.
        internal static void Build()
        {
            Engine.Clear();
            loadedLevel = loading;
            loading = null;
            levels[loadedLevel]();
        }

        public static void Quit() => quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum iPhoneScreenOrientation { Portrait, Landscape }

    public static class iPhoneSettings
    {
        public static iPhoneScreenOrientation screenOrientation;
    }
}
