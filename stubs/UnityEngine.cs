// Stand-in for the Unity engine's core (UnityEngine), which can't be had here. It holds only the
// members that src/ calls, plus the few that the example program and the tests need to drive them,
// and Engine, which runs the player loop as Unity does. The scenes themselves are in Scenes.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>A deep copy of a GameObject, its children and components, named "Name(Clone)".</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and the rotation argument is ignored; Unity
            // also clones other objects and applies the rotation.
            GameObject copy = ((GameObject)(Object)original).Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            return (T)(Object)copy;
        }

        /// <summary>Destroys the object t seconds from now, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects can be destroyed here, since anything else fails the cast; Unity
            // also accepts a component and removes just that component.
            Engine.destroys.Add(((GameObject)obj, Engine.time + t));
        }

        public static void DestroyObject(Object obj, float t = 0f)
        {
            Destroy(obj, t);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, whereas a new GameObject in Unity
            // gets a plain Transform.
            transform = new RectTransform { gameObject = this };
            Engine.roots.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake, and OnEnable on an active object, as the component is added. Here
            // nothing runs until Engine.Frame calls Start.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            if (transform is T t)
            {
                return t;
            }
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Deactivating stops the coroutines of the behaviours on this object and below.</summary>
        public void SetActive(bool value)
        {
            // No OnDisable or OnEnable is called here when activation changes, unlike in Unity.
            if (!value)
            {
                Engine.StopCoroutines(this);
            }
            activeSelf = value;
        }

        /// <summary>Finds an active object by its path from the root, such as "Canvas/A/B".</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            // Each path here starts at a root, so a name with no slash finds only a root object;
            // Unity finds an active object of that name at any depth.
            return Engine.roots.ToList().Select(root => Walk(root, path, 0)).FirstOrDefault(found => found != null);
        }

        static GameObject Walk(Transform t, string[] path, int depth)
        {
            if (t.gameObject.name != path[depth])
            {
                return null;
            }
            if (depth == path.Length - 1)
            {
                return t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return t.children.Select(child => Walk(child, path, depth + 1)).FirstOrDefault(found => found != null);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.angle = transform.angle;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            foreach (Component component in components)
            {
                component.CopyTo(copy);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>The first T on this object or below it, searching active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            return Engine.Below(transform).Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, and on in the player loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Advance(coroutine);
            return coroutine;
        }

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal float angle;
        Transform parentTransform;

        /// <summary>The position in the world: the parent's plus the local one.</summary>
        public Vector3 position
        {
            // Parent rotation and scale play no part here, unlike in Unity, which applies them to
            // the local position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        List<Transform> siblings => parentTransform == null ? Engine.roots : parentTransform.children;

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            siblings.Remove(this);
            parentTransform = parent;
            siblings.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>The direct child of that name, active or not.</summary>
        public Transform Find(string n)
        {
            return children.FirstOrDefault(child => child.gameObject.name == n);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = siblings;
            list.Remove(this);
            list.Insert(Math.Min(index, list.Count), this);
        }

        public int GetSiblingIndex()
        {
            return siblings.IndexOf(this);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Only the z angle is kept, and it moves nothing: position and children ignore it.
            // Unity rotates about all three axes.
            angle += zAngle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).x * (a - b).x + (a - b).y * (a - b).y < 9.99999944E-11f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object other) => other is Vector2 v && x == v.x && y == v.y;
        public override int GetHashCode() => (x, y).GetHashCode();
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        /// <summary>Moves at most maxDistanceDelta toward target, landing exactly on it when near.</summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0f)
            {
                return target;
            }
            return new Vector2(current.x + (target.x - current.x) / distance * maxDistanceDelta, current.y + (target.y - current.y) / distance * maxDistanceDelta);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).x * (a - b).x + (a - b).y * (a - b).y + (a - b).z * (a - b).z < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Carries no rotation data at all, whereas Unity's identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f, 1f);
    }

    public static class Mathf
    {
        public static float Atan(float f) => (float)Math.Atan(f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always the fixed 0.02 s step, in Update and FixedUpdate alike. Unity's deltaTime follows
        /// each frame's real length.
        /// </summary>
        public static float deltaTime => Engine.step;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Saved ints, kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> store;

        static Dictionary<string, int> values => store ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            if (values.TryGetValue(key, out int old) && old == value)
            {
                return;
            }
            values[key] = value;
            // The file is rewritten on every change. Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(file);
        }
    }

    public class Sprite : Object
    {
    }

    /// <summary>Finds the placeholder art shipped in the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool shipped = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
            // A Sprite here is just a named object with no image data, and any other type gives
            // null; Unity loads the asset itself.
            return shipped && systemTypeInstance == typeof(Sprite) ? new Sprite { name = path } : null;
        }
    }

    /// <summary>There is no sound device here: nothing plays.</summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    /// <summary>
    /// The player: frames of 0.02 s, each running Start once for every live behaviour that has not
    /// started, then FixedUpdate, Update, the coroutines whose wait is over and the destroys that are
    /// due. A behaviour is live while it is enabled and its object active. A scene that LoadScene asks
    /// for replaces the current one at the end of the frame, or before the next one. What a script
    /// throws is reported, as Unity's console does, and the frame goes on.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<Exception> errors = new List<Exception>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        internal static double time;
        internal static string pending;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static string scene { get; private set; }

        /// <summary>Forgets the scene, the time and the errors: a fresh start, as for a new run.</summary>
        public static void Reset()
        {
            pending = scene = null;
            time = 0;
            errors.Clear();
            Clear();
        }

        /// <summary>Puts the scene that LoadScene asked for in place of the current one.</summary>
        static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Clear();
            scene = pending;
            pending = null;
            Scenes.Build(scene);
        }

        static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            destroys.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            LoadPending();
            time += step;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                if (Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame depending on elapsed time.
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                {
                    if (Live(b))
                    {
                        Call(b, method);
                    }
                }
            }
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                if (!coroutines[i].stopped && coroutines[i].due <= time + 1e-6)
                {
                    Advance(coroutines[i]);
                }
            }
            coroutines.RemoveAll(c => c.stopped);
            foreach (var due in destroys.Where(d => d.due <= time + 1e-6).ToList())
            {
                destroys.Remove(due);
                Kill(due.target);
            }
            LoadPending();
        }

        /// <summary>Every object of the scene, active or not, in the order of the hierarchy.</summary>
        public static List<GameObject> Objects()
        {
            return roots.ToList().SelectMany(Below).Select(t => t.gameObject).ToList();
        }

        /// <summary>
        /// Clicks the button of that name if its object is active and the Button enabled, and runs the
        /// frame that handles the click. Each input below takes a frame in the same way.
        /// </summary>
        public static bool Click(string name)
        {
            UI.Button button = Objects().Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<UI.Button>()).FirstOrDefault(b => b != null && b.enabled);
            if (button != null)
            {
                Report(() => button.onClick());
                Frame();
            }
            return button != null;
        }

        /// <summary>The insects that run: active objects with an enabled pointer handler.</summary>
        public static List<GameObject> Insects()
        {
            return Objects().Where(o => o.activeInHierarchy && o.components.Any(c => c is EventSystems.IPointerDownHandler && ((Behaviour)c).enabled)).ToList();
        }

        public static void Press(GameObject insect)
        {
            foreach (EventSystems.IPointerDownHandler handler in insect.components.OfType<EventSystems.IPointerDownHandler>().ToList())
            {
                Report(() => handler.OnPointerDown(new EventSystems.PointerEventData()));
            }
            Frame();
        }

        public static void Release(GameObject insect)
        {
            foreach (EventSystems.IPointerUpHandler handler in insect.components.OfType<EventSystems.IPointerUpHandler>().ToList())
            {
                Report(() => handler.OnPointerUp(new EventSystems.PointerEventData()));
            }
            Frame();
        }

        internal static IEnumerable<Transform> Below(Transform t)
        {
            return new[] { t }.Concat(t.children.ToList().SelectMany(Below));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
            {
                method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                methods[(b.GetType(), name)] = method;
            }
            if (method != null)
            {
                Report(() => method.Invoke(b, null));
            }
        }

        internal static void Advance(Coroutine c)
        {
            bool more = false;
            Report(() => more = c.routine.MoveNext());
            c.stopped = !more;
            c.due = more && c.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        internal static void StopCoroutines(GameObject root)
        {
            HashSet<Transform> below = new HashSet<Transform>(Below(root.transform));
            foreach (Coroutine c in coroutines.Where(c => below.Contains(c.owner.transform)))
            {
                c.stopped = true;
            }
        }

        /// <summary>Calls OnDestroy on the object's behaviours and takes it out of the scene.</summary>
        static void Kill(GameObject target)
        {
            if (target.destroyed)
            {
                return;
            }
            List<Transform> all = Below(target.transform).ToList();
            foreach (MonoBehaviour b in all.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()))
            {
                Call(b, "OnDestroy");
            }
            StopCoroutines(target);
            all.ForEach(t => t.gameObject.destroyed = true);
            (target.transform.parent == null ? roots : target.transform.parent.children).Remove(target.transform);
        }

        static void Report(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                errors.Add(cause);
                Console.Error.WriteLine(cause);
            }
        }
    }
}
