// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves: only the members
// that the game's scripts and the example call, and a frame loop (Engine) that runs the scripts as
// Unity does. One frame is 1/60 s of simulated time. Nothing is drawn, heard or felt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f);
        public static Vector3 down => new Vector3(0f, -1f);
        public static Vector3 right => new Vector3(1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        internal static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + random.Next(0x1000001) / (float)0x1000000 * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        internal const float frame = 1f / 60f;
        internal static double time; // scaled seconds since start, the clock of Invoke

        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        internal static bool pressed;

        public static bool anyKey => pressed;

        public static bool GetMouseButtonDown(int button) => pressed && button == 0;
    }

    /// <summary>
    /// Kept in a text file, one "i:key=value" or "s:key=value" a line, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string file = "playerprefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        internal static void Use(string path)
        {
            file = path;
            values = null;
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) =>
            Values.TryGetValue("i:" + key, out string value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value) => Set("i:" + key, value.ToString());

        public static string GetString(string key) => Values.TryGetValue("s:" + key, out string value) ? value : "";

        public static void SetString(string key, string value) => Set("s:" + key, value);

        private static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 2160 in this stub, while Unity reports the real display's
        /// size.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 2160;
    }

    public static class Application
    {
        /// <summary>
        /// Setting it changes nothing in this stub, where a frame runs only when the engine is told
        /// to; in Unity it sets the frame rate the game aims for.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Handheld
    {
        // No device here: the vibration is printed.
        public static void Vibrate() => Console.WriteLine("Handheld: vibrate");
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// This stub clones only GameObjects and ignores the rotation; a component here fails the
        /// cast. Unity also clones a component along with its object, returns the copied component,
        /// and applies the rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = ((GameObject)(Object)original).Copy();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            Engine.Awaken(clone);
            return (T)(Object)clone;
        }

        /// <summary>
        /// This stub accepts only GameObjects, so a component fails the cast; Unity's Destroy also
        /// removes a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(transform);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activation runs Awake for scripts not yet awoken, but this stub never sends OnEnable or
        /// OnDisable, which Unity calls whenever activation changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Engine.Awaken(this);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.All().FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.All().FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        /// <summary>
        /// Copies this object, its components with their field values and its children.
        /// </summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                // Field values are copied as they are, so references into the original hierarchy
                // still point at the originals; Unity's Instantiate redirects such references to
                // the copies.
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                Transform childCopy = child.gameObject.Copy().transform;
                childCopy.parent = copy.transform;
                childCopy.local = child.local;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing this sends no OnEnable or OnDisable in this stub, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Calls the method of that name, private or not, after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    /// <summary>
    /// Position is kept relative to the parent; scale is the object's own.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 local;
        private Transform parentTransform;

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value + parentTransform.position * -1f;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (value == null ? Engine.roots : value.children).Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // No audio device: a source only holds what it was told.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
    }

    // No renderer: animation states are only named.
    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
        }
    }

    // No renderer: particles are not simulated.
    public class ParticleSystem : Component
    {
        public void Simulate(float t, bool withChildren, bool restart)
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A unit circle scaled by the object's localScale.x.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A unit square scaled by the object's localScale.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>
    /// The engine's loop: scenes, frames, Awake/Start/Update, Invoke, triggers, Destroy.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static bool building;
        internal static Action<int> loaded;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static List<GameObject> All() => roots.ToList().SelectMany(Subtree).ToList();

        /// <summary>
        /// The object and all below it, depth first.
        /// </summary>
        private static List<GameObject> Subtree(Transform transform)
        {
            List<GameObject> all = new List<GameObject> { transform.gameObject };
            foreach (Transform child in transform)
            {
                all.AddRange(Subtree(child));
            }
            return all;
        }

        private static List<MonoBehaviour> Behaviours() =>
            All().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// Calls a script's method by name, if it has one; an exception is logged, as Unity does.
        /// </summary>
        internal static void Call(object target, string method, params object[] args)
        {
            (Type, string) key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{key.Item1.Name}.{method}: {e.InnerException}");
            }
        }

        /// <summary>
        /// Runs Awake once for each script under this object that is active in the hierarchy.
        /// </summary>
        internal static void Awaken(GameObject root)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject o in Subtree(root.transform))
            {
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!behaviour.awoken && o.activeInHierarchy)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
                }
            }
        }

        internal static void RunFrame()
        {
            Time.deltaTime = Time.frame * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.frame;

            Triggers();
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started && b.enabled))
                {
                    behaviour.started = again = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var invoke in invokes.Where(i => i.due <= Time.time + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.target.gameObject.destroyed)
                {
                    Call(invoke.target, invoke.method);
                }
            }
            EndFrame();
        }

        internal static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.frame); i > 0; i--)
            {
                RunFrame();
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter2D(box) to a circle's scripts when it starts overlapping a box.
        /// </summary>
        private static void Triggers()
        {
            List<Collider2D> colliders = All().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (CircleCollider2D circle in colliders.OfType<CircleCollider2D>())
            {
                foreach (BoxCollider2D box in colliders.OfType<BoxCollider2D>())
                {
                    Vector3 c = circle.transform.position, b = box.transform.position;
                    float dx = Math.Max(Math.Abs(c.x - b.x) - box.transform.localScale.x / 2f, 0f);
                    float dy = Math.Max(Math.Abs(c.y - b.y) - box.transform.localScale.y / 2f, 0f);
                    float r = circle.transform.localScale.x / 2f;
                    if (dx * dx + dy * dy < r * r)
                    {
                        now.Add((circle, box));
                    }
                }
            }
            // Any circle–box overlap counts here, where Unity needs a trigger collider and a
            // Rigidbody2D. Only the circle's scripts are told, and only on entry; Unity also tells
            // the box's scripts and sends OnTriggerStay2D and OnTriggerExit2D.
            foreach ((Collider2D circle, Collider2D box) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                foreach (MonoBehaviour behaviour in circle.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(behaviour, "OnTriggerEnter2D", box);
                }
            }
            touching = now;
        }

        /// <summary>
        /// Removes what was destroyed in this frame, then loads the scene that was asked for.
        /// </summary>
        internal static void EndFrame()
        {
            doomed.ForEach(Remove);
            doomed.Clear();
            int index = SceneManager.pending;
            if (index < 0)
            {
                return;
            }
            SceneManager.pending = -1;
            roots.Where(root => !root.gameObject.kept).Select(root => root.gameObject).ToList().ForEach(Remove);
            invokes.RemoveAll(i => i.target.gameObject.destroyed);
            touching.Clear();
            SceneManager.active = index;
            building = true;
            SceneManager.scenes[index]();
            building = false;
            loaded?.Invoke(index);
            roots.ToList().ForEach(root => Awaken(root.gameObject));
        }

        private static void Remove(GameObject o)
        {
            if (o.destroyed)
            {
                return;
            }
            Transform parent = o.transform.parent;
            (parent == null ? roots : parent.children).Remove(o.transform);
            Subtree(o.transform).ForEach(gone => gone.destroyed = true);
        }

        /// <summary>
        /// Drops every object and timer and starts over with the given prefs file (for tests).
        /// </summary>
        internal static void Reset(string prefsFile)
        {
            roots.Select(root => root.gameObject).ToList().ForEach(Remove);
            doomed.Clear();
            invokes.Clear();
            touching.Clear();
            SceneManager.pending = -1;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            PlayerPrefs.Use(prefsFile);
        }
    }
}
