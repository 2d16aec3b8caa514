// Stand-in for the Unity engine (UnityEngine): not the engine, only the members the scripts call, doing what
// Unity does where they rely on it, and the part the host drives: scene roots, player loop, keys held.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(map);
            foreach (Component c in map.Values.OfType<Component>())
                for (System.Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Members))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object inCopy)) f.SetValue(c, inCopy);
            copy.transform.SetParent(parent);
            // Sets the local position and rotation; Unity's Instantiate with a parent takes them
            // in world space.
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Component c in copy.ActiveComponents()) c.Send("Awake");
            return copy;
        }

        /// <summary>
        /// Takes the object away at once; Unity destroys it only at the end of the current frame,
        /// so there it can still be found until then.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) g.transform.Detach();
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.ToList().SelectMany(g => g.ActiveComponents()).OfType<T>().ToArray();
        public static void DontDestroyOnLoad(Object target) { } // one scene, never unloaded
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new List<GameObject>(); // the active scene's root objects
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : scene.Contains(this));

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable and, on first activation,
        /// Awake, none of which happens here.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        internal IEnumerable<Component> ActiveComponents() => activeSelf ? components.Concat(transform.children.ToList().SelectMany(t => t.gameObject.ActiveComponents())) : Enumerable.Empty<Component>();

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(map).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();

        // calls a message such as Awake; as in Unity, an exception in it is logged and the rest goes on
        internal void Send(string message)
        {
            try { GetType().GetMethod(message, Members, System.Type.EmptyTypes)?.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Transform parent { get; private set; }
        public readonly List<Transform> children = new List<Transform>(); // in the order the screen shows them

        public void SetParent(Transform newParent)
        {
            Detach();
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else GameObject.scene.Add(gameObject);
        }

        internal void Detach()
        {
            if (parent != null) parent.children.Remove(this);
            else GameObject.scene.Remove(gameObject);
        }

        public void SetAsFirstSibling()
        {
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }
    }

    // Not Unity's API: the engine's player loop, which the host runs
    public static class PlayerLoop
    {
        public static void Load() // Awake on every component of an active object
        {
            foreach (Component c in Object.FindObjectsOfType<Component>()) c.Send("Awake");
        }

        public static void Frame() // Start where not started yet, then Update, on active objects; then this frame's keys go
        {
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>())
                if (!m.started && m.gameObject.activeInHierarchy) { m.started = true; m.Send("Start"); }
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>())
                if (m.gameObject.activeInHierarchy) m.Send("Update");
            Input.held.Clear();
            Input.down.Clear();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3();
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static readonly Quaternion identity = new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public enum KeyCode { R, LeftControl }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(); // the host's, for one frame
        public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so max is never returned here; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static event System.Action quitting;
        /// <summary>
        /// Only raises quitting; Unity's player also shuts down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}
