// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get => ownName; set => ownName = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.destroys.Add((obj, Time.time + t));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Engine.Clone(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is made active whatever the source's state. Unity's clone keeps the
            // original's active flag, so an inactive original gives an inactive clone.
            copy.SetActive(true);
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool ownActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public bool active
        {
            get => ownActive && (transform.parent == null || transform.parent.gameObject.active);
            set => SetActive(value);
        }

        internal void SetActive(bool value)
        {
            bool was = active;
            ownActive = value;
            // Only becoming active sends anything. Deactivating sends no OnDisable here, whereas
            // Unity calls OnDisable on the components.
            if (!was && active) foreach (Component c in components.ToList()) Engine.Send(c, "OnEnable");
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.active && !o.destroyed);

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (type != typeof(Transform) && active) Engine.Send(c, "OnEnable");
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public void SendMessage(string methodName) => SendMessage(methodName, null);
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToList()) Engine.Send(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        internal object MemberwiseCopy() => MemberwiseClone();

        public Component GetComponentInChildren(Type type)
        {
            Component own = GetComponent(type);
            if (own) return own;
            // Children on inactive objects are searched too, unlike Unity's
            // GetComponentInChildren(Type), which skips components on inactive objects.
            foreach (Transform child in transform.children)
            {
                Component found = child.GetComponentInChildren(type);
                if (found) return found;
            }
            return null;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it calls neither OnEnable nor OnDisable, as
        /// Unity's enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine, frame = Engine.frame };
            if (c.Step()) Engine.coroutines.Add(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        // Runs the routine to its next yield; false once it has ended.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                return false;
            }
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public void LookAt(Transform target)
        {
            Vector3 f = (target.position - position).normalized;
            double pitch = -Math.Asin(Math.Clamp(f.y, -1, 1)) * 180 / Math.PI;
            double yaw = Math.Atan2(f.x, f.z) * 180 / Math.PI;
            rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
        }

        /// <summary>
        /// Scale is ignored here, so a parent's localScale never stretches child positions. Unity's
        /// TransformPoint applies the transform's scale before rotating.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
        public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }
    }
}
