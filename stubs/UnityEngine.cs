// A plain stand-in for the Unity engine, not the engine: only the members that src/, the add-on
// stand-ins and the example call, as plain as lets them run. Nothing is rendered, simulated or heard.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.Scene().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>Copies a GameObject with its components' field values and its children.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destroy removes the object and sends OnDestroy at once here, where Unity waits until the
        /// end of the frame. A component passed here throws an InvalidCastException, while Unity
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj) ((GameObject)obj).Remove();
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public readonly Transform transform;
        public bool active = true;
        public string tag = "Untagged";
        /// <summary>Stand-in only: a prefab is kept out of the scene, so Find calls and frames pass it by.</summary>
        public bool isPrefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        internal bool activeInScene => active && (transform.parent ? transform.parent.gameObject.activeInScene : !isPrefab);

        internal static List<GameObject> Scene() => all.Where(g => g.activeInScene).ToList();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here; Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Scene().Where(g => g.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The Transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
        /// unlike Unity, which returns the transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { active = active, tag = tag };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components)
            {
                // MemberwiseClone copies shallowly: a copied component's references to objects
                // inside the original still point at the originals, whereas Unity's Instantiate
                // repoints them at the matching copies.
                Component k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            // As in the engine, an active copy wakes at once.
            foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>()) b.Wake();
            return copy;
        }

        /// <summary>Destroys this object and its children; OnDestroy goes to each behaviour that woke.</summary>
        internal void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.Remove();
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b && b.awoken) b.Send("OnDestroy");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class =>
            GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        private Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Rotate only adds to localEulerAngles here and leaves rotation untouched, unlike Unity,
        /// which turns the transform's rotation.
        /// </summary>
        public void Rotate(Vector3 eulers) =>
            localEulerAngles = new Vector3(localEulerAngles.x + eulers.x, localEulerAngles.y + eulers.y, localEulerAngles.z + eulers.z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        private static readonly List<(MonoBehaviour behaviour, string method, double time)> invokes = new();
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.time + time));

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        /// <summary>
        /// enabled is not checked, so a disabled behaviour still gets Start, FixedUpdate and Update
        /// here, unlike Unity.
        /// </summary>
        internal bool running => this && gameObject.activeInScene;

        internal void Wake()
        {
            if (awoken || !running) return;
            awoken = true;
            Send("Awake");
        }

        /// <summary>Runs the Invokes that are due, on behaviours that are still there.</summary>
        internal static void RunInvokes()
        {
            foreach (var call in invokes.Where(c => c.time <= Time.time + 0.0001).ToList())
            {
                invokes.Remove(call);
                if (call.behaviour) call.behaviour.Send(call.method);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        internal static double time;

        /// <summary>
        /// Stand-in only, Unity has no public form of it: plays one frame of the given length. Awake and
        /// Start go once to each new behaviour of an active object, then FixedUpdate and Update, then
        /// the Invokes that are due.
        /// </summary>
        public static void Step(float seconds)
        {
            deltaTime = seconds;
            time += seconds;
            List<MonoBehaviour> behaviours = GameObject.Scene().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours) b.Wake();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.running)) { b.started = true; b.Send("Start"); }
            foreach (MonoBehaviour b in behaviours.Where(b => b.running)) b.Send("FixedUpdate");
            foreach (MonoBehaviour b in behaviours.Where(b => b.running)) b.Send("Update");
            MonoBehaviour.RunInvokes();
            Input.keysDown.Clear();
        }
    }

    public static class Application
    {
        /// <summary>Stand-in only: the scene builders by name, as Unity's build settings list scenes.</summary>
        public static readonly Dictionary<string, System.Action> levels = new();
        public static string loadedLevelName;

        /// <summary>
        /// The old objects go and the new scene is built at once here; Unity finishes the load only
        /// at a later frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject g in GameObject.all.ToList()) Object.Destroy(g);
            loadedLevelName = name;
            levels[name]();
        }
    }

    public static class Input
    {
        /// <summary>Stand-in only: the axis values and the keys pressed this frame, set by the player's side.</summary>
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<string> keysDown = new();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only; Unity writes them to disk.
        /// </summary>
        private static readonly Dictionary<string, object> values = new();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        /// <summary>
        /// The result is not normalized, unlike Unity's Quaternion.Lerp.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
        public static Color green => new(0, 1, 0, 1);
        public static Color blue => new(0, 0, 1, 1);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    }

    public static class Random
    {
        private static readonly System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour { }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnitySampleAssets.CrossPlatformInput
{
    /// <summary>The virtual sticks read the axis values that the player's side sets, as the keyboard's do.</summary>
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
    }
}
