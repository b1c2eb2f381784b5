// Stand-in for the Unity engine (UnityEngine and its AI and SceneManagement parts): only the members
// that the game's scripts call, and a frame loop that a host (example/) drives. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityStandardAssets.CrossPlatformInput { }

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Dead;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Accepts only a GameObject here; passing a component throws InvalidCastException, while
        /// Unity's Destroy also removes a single component.
        /// </summary>
        public static void Destroy(Object o) => Engine.destroying.Add((GameObject)o);
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).keep = true;

        /// <summary>
        /// Only GameObjects can be copied here, and the copy is not woken inside Instantiate: its
        /// Awake and OnEnable run in the next Engine.Frame, whereas Unity calls them before
        /// Instantiate returns.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copy = Engine.Clone((GameObject)(Object)original);
            copy.transform.parent = parent;
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Engine.Clone((GameObject)(Object)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

        /// <summary>
        /// Turning an object off stops coroutines in the now inactive tree but sends no OnDisable,
        /// which Unity would call.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!value)
                Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            else if (activeInHierarchy && Engine.objects.Contains(this))
                foreach (var c in transform.Tree().SelectMany(t => t.gameObject.components).ToList())
                    if (c.gameObject.activeInHierarchy) Engine.Wake(c, true);
        }

        /// <summary>
        /// The Transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
        /// null here, unlike Unity.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake waits for the next Engine.Frame here; Unity runs it inside AddComponent on an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Matches the exact name only; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
        /// <summary>
        /// An undefined tag just finds nothing here, whereas Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;
        internal override bool Dead => gameObject.Dead;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Coroutine { owner = this, body = routine };
            Engine.Step(r);
            return r;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal float wakeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Setting the parent keeps localPosition and localRotation, so the world position moves
        /// with the new parent; Unity's parent setter keeps the world position instead.
        /// </summary>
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

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Searches direct children by exact name only; Unity also follows a path such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            return Euler((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>
        /// A normalized linear blend, not Unity's constant-speed spherical one, so the pace between
        /// the ends differs.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Lerp(a, b, t);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Clamp(float v, float min, float max) => Math.Max(min, Math.Min(max, v));
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
            }
        }
    }

    public struct Color
    {
        /// <summary>
        /// All zero here, not Unity's opaque red.
        /// </summary>
        public static Color red => new Color();
    }

    public struct Rect
    {
        readonly float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1, time;
        /// <summary>
        /// Equals deltaTime, which is fixed at timeScale / 60 per frame; nothing is smoothed.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, as key=value lines. Nothing is written on quit, so a SetInt without
        /// Save is lost when the program ends, while Unity also writes the values when the
        /// application quits.
        /// </summary>
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= System.IO.File.Exists(Engine.prefsPath)
            ? System.IO.File.ReadAllLines(Engine.prefsPath).Select(l => l.Split('=')).GroupBy(p => p[0]).ToDictionary(g => g.Key, g => int.Parse(g.Last()[1]))
            : new Dictionary<string, int>();

        internal static void Reload() => values = null;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => System.IO.File.WriteAllLines(Engine.prefsPath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
        public static void Quit() => Engine.quit = true;
        public static void LoadLevel(int index) => Engine.loading = Engine.scenes[index].name;
        public static void LoadLevel(string name) => Engine.loading = name;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// A missing file throws FileNotFoundException here, whereas Unity's Load returns null.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset, new() => new T
        {
            name = path,
            text = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"))
        };
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal Vector3 worldCenter => transform.position + transform.rotation * center;
    }

    public static class Physics
    {
        /// <summary>
        /// Only SphereColliders are tested, so a collider of any other shape is never hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            var d = direction.normalized;
            foreach (var c in Engine.Colliders())
            {
                var oc = origin - c.worldCenter;
                float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - c.radius * c.radius, disc = b * b - cc;
                if (cc <= 0 || disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t >= 0 && t < hit.distance)
                    hit = new RaycastHit { collider = c, point = origin + d * t, distance = t };
            }
            return hit.collider != null;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        public string state = "";
        public int layerCount = 1;
        // The stand-in's controller asset: a parameter set true (or a trigger) moves to the state it maps to.
        public Dictionary<string, string> controller = new Dictionary<string, string>();

        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };
        public void SetTrigger(string name) => SetBool(name, true);

        /// <summary>
        /// Parameters hold no value here: true moves to the state mapped in controller and false
        /// does nothing, so Unity transitions that fire on false never happen.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            if (value && controller.TryGetValue(name, out var next)) state = next;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop, whereas a Unity source turns it off when its clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class LineRenderer : Behaviour
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Sprite : Object { }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        // The build settings: a scene's build index is its place in this list.
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static string prefsPath = "playerprefs.txt", activeScene, loading;
        public static bool quit;
        static int frame;

        public static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        internal static IEnumerable<SphereCollider> Colliders() =>
            Live().SelectMany(o => o.components.OfType<SphereCollider>()).Where(c => c.enabled).ToList();

        // Takes a hierarchy out of the scene, as a prefab asset that only Instantiate copies.
        public static GameObject Asset(GameObject root)
        {
            foreach (var t in root.transform.Tree()) objects.Remove(t.gameObject);
            return root;
        }

        public static void Reset(string prefs)
        {
            loading = null;
            destroying.AddRange(objects);
            EndOfFrame();
            routines.Clear();
            touching.Clear();
            scenes.Clear();
            prefsPath = prefs;
            PlayerPrefs.Reload();
            Time.timeScale = 1;
            quit = false;
            Input.touches = new Touch[0];
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            var type = c.GetType();
            if (!messages.TryGetValue((type, message), out var method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine($"Exception in {type.Name}.{message}: {e.InnerException}"); }
        }

        internal static void Wake(Component c, bool enabling)
        {
            if (!c.awake) { c.awake = true; Send(c, "Awake"); }
            else if (!enabling) return;
            if (c is Behaviour b && b.enabled) Send(c, "OnEnable");
        }

        static void Behaviours(string message, params object[] args)
        {
            foreach (var b in Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (b.enabled && b.started && !b.Dead && b.gameObject.activeInHierarchy) Send(b, message, args);
        }

        // Runs a coroutine up to its next yield and notes when it may go on.
        internal static void Step(Coroutine r)
        {
            routines.Remove(r);
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Console.WriteLine($"Exception in a coroutine of {r.owner.GetType().Name}: {e}"); return; }
            r.frame = frame;
            r.wakeAt = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        /// <summary>
        /// Each call is one frame of exactly timeScale / 60 seconds, with FixedUpdate run once per
        /// frame rather than on Unity's own fixed step. With timeScale 0, FixedUpdate and triggers
        /// are skipped, but Update, coroutines and agents still run.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            for (bool busy = true; busy;)
            {
                busy = false;
                foreach (var c in Live().SelectMany(o => o.components).Where(c => !c.awake).ToList())
                    if (!c.Dead && c.gameObject.activeInHierarchy) { Wake(c, false); busy = true; }
                foreach (var b in Live().SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList())
                    if (!b.Dead && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); busy = true; }
            }
            if (Time.timeScale > 0)
            {
                Behaviours("FixedUpdate");
                Triggers();
            }
            Behaviours("Update");
            foreach (var r in routines.ToList())
                if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && Time.time >= r.wakeAt) Step(r);
            foreach (var agent in Live().SelectMany(o => o.components).OfType<AI.NavMeshAgent>().ToList())
                agent.Move();
            Behaviours("LateUpdate");
            EndOfFrame();
        }

        /// <summary>
        /// Pairs are tested among SphereColliders only, with one side a trigger, and no Rigidbody
        /// is needed, which Unity requires on one side; OnTriggerExit is never sent.
        /// </summary>
        static void Triggers()
        {
            var colliders = Colliders();
            foreach (var a in colliders)
                foreach (var b in colliders)
                {
                    bool overlap = a != b && a.isTrigger && (a.worldCenter - b.worldCenter).magnitude < a.radius + b.radius;
                    if (!overlap) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
                        foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", a);
                    }
                }
        }

        static void EndOfFrame()
        {
            foreach (var t in destroying.Distinct().SelectMany(o => o.transform.Tree()).ToList())
            {
                if (t.gameObject.destroyed) continue;
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) Send(b, "OnDestroy");
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            foreach (var o in destroying) o.transform.parent = null;
            destroying.Clear();
            routines.RemoveAll(r => r.owner.Dead);
            if (loading == null) return;
            activeScene = loading;
            loading = null;
            destroying.AddRange(objects.Where(o => !o.root.keep));
            EndOfFrame();
            scenes.First(s => s.name == activeScene).build();
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components)
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            for (int i = 0; i < original.transform.childCount; i++)
                Copy(original.transform.GetChild(i).gameObject, copy.transform, map);
            return copy;
        }

        // A reference into the original points at the copy; lists and arrays are copied, not shared.
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Delegate d && d.Target != null && map.TryGetValue(d.Target, out var target))
                return Delegate.CreateDelegate(d.GetType(), target, d.Method);
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        /// <summary>
        /// Moves in a straight line on the ground plane at speed, with no path around obstacles and
        /// no acceleration, unlike a Unity agent on a baked NavMesh.
        /// </summary>
        internal void Move()
        {
            if (!enabled || destination == null) return;
            var way = destination.Value - transform.position;
            way.y = 0;
            float step = speed * Time.deltaTime;
            if (way.magnitude < 0.01f) return;
            transform.rotation = Quaternion.LookRotation(way);
            transform.position = transform.position + (way.magnitude <= step ? way : way.normalized * step);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.loading = name;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
