// Stand-in for the Unity engine's object model (UnityEngine): objects, components, the message
// lifecycle, transforms, attributes, time, randomness, logging and the application. Not the engine:
// just enough of it, driven by Host, for the project's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        public static void Destroy(GameObject g) => Host.Destroy(g);
        /// <summary>
        /// Marks the root of the object's hierarchy to be kept, whereas Unity applies
        /// DontDestroyOnLoad only to root GameObjects or components on them and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) =>
            ((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.keep = true;
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool _active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public GameObject(string name = "GameObject", params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
            foreach (var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!r.type.IsAbstract && GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Host.FillFields(c, 0);
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) b.Activate(true);
            return c;
        }
        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public void SetActive(bool value)
        {
            if (value == _active) return;
            var all = transform.Descendants().Select(t => (g: t.gameObject, was: t.gameObject.activeInHierarchy)).ToList();
            _active = value;
            foreach (var (g, was) in all)
                if (g.activeInHierarchy != was)
                    foreach (var b in g.components.OfType<Behaviour>().ToList()) b.Activate(!was);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Searches the object and its parents whether active or not, where Unity's overload
        /// without arguments skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found && found != null) return found;
            return default;
        }
        public T[] GetComponentsInChildren<T>() => transform.Descendants()
            .Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components).OfType<T>().ToArray();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (gameObject.activeInHierarchy && awoken) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal void Activate(bool on)
        {
            if (on && !awoken) { awoken = true; Host.Send(this, "Awake"); }
            if (_enabled && awoken) Host.Send(this, on ? "OnEnable" : "OnDisable");
            if (!on) Host.StopCoroutines(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class ScriptableObject : Object { }

    public sealed class Coroutine
    {
        internal Component owner;
        internal IEnumerator routine;
        internal float wake;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                var ps = value ? value.lossyScale : Vector3.one;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }
        public Transform root => _parent == null ? this : _parent.root;
        public Quaternion rotation
        {
            get => _parent ? _parent.rotation * localRotation : localRotation;
            set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }
        public Vector3 lossyScale => _parent ? Vector3.Scale(_parent.lossyScale, localScale) : localScale;
        public Vector3 position
        {
            get => _parent ? _parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = _parent ? _parent.InverseTransformPoint(value) : value;
        }
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(q.x / s.x, q.y / s.y, q.z / s.z);
        }
        /// <summary>
        /// Matches a direct child's name only, where Unity also accepts a path such as "a/b" into
        /// deeper children.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public bool IsChildOf(Transform t) => this == t || (_parent != null && _parent.IsChildOf(t));
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> Descendants() => new[] { this }.Concat(children.SelectMany(c => c.Descendants()));
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition, pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Taken from sizeDelta and pivot alone; Unity also uses the anchors, so this matches only
        /// when both anchors sit at one point, where sizeDelta is the size.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    public class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// NextDouble gives values in [0, 1), so 1 never comes up here, unlike Unity, whose value
        /// and float Range include both ends.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static float Range(float min, float max) => min + value * (max - min);
        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
    }

    public static class Debug
    {
        public static readonly List<string> lines = new List<string>();
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        static void Write(string kind, object message)
        {
            lines.Add(kind + message);
            Console.WriteLine(kind + message);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, WebGLPlayer }

    public static class Application
    {
        public static bool isPlaying = true;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text = "") { this.text = text; }
    }

    public static class GUI
    {
        public static bool enabled = true;
    }
}
