// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus the
// stand-in-only Engine class that keeps the open scene's objects and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only null converts to false here; in Unity a destroyed object is false as well.
        /// </summary>
        public static implicit operator bool(Object obj) { return obj != null; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add(routine);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string tag) { return this.tag == tag; }
        /// <summary>
        /// The Transform is kept outside components, so GetComponent&lt;Transform&gt;() gives null
        /// here, while Unity returns the transform.
        /// </summary>
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Awake and OnEnable are not called here; Unity calls them during AddComponent, and this
        /// stub only calls Start, on the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Names are matched whole here, while Unity treats a "/" in the name as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
        }

        /// <summary>Calls the named method, public or private, on each of the object's behaviours.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is a plain field here: parenting neither moves a child nor makes it follow its
        /// parent, unlike Unity's world-space position.
        /// </summary>
        public Vector3 position;
        private Transform _parent;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Turns the position by angle degrees about the axis through point (Rodrigues' formula).</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double len = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double kx = axis.x / len, ky = axis.y / len, kz = axis.z / len;
            double vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            double dot = (kx * vx + ky * vy + kz * vz) * (1 - cos);
            position = new Vector3(
                (float)(point.x + vx * cos + (ky * vz - kz * vy) * sin + kx * dot),
                (float)(point.y + vy * cos + (kz * vx - kx * vz) * sin + ky * dot),
                (float)(point.z + vz * cos + (kx * vy - ky * vx) * sin + kz * dot));
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class AudioClip : Object { }

    /// <summary>Clips are empty here, so a sound ends with the frame it was started in.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; internal set; }
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip oneShot) { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Rigidbody : Component { }
    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string identifier = "com.example.carfootball";
        /// <summary>Stand-in only: the last URL asked for, and whether a quit was asked for.</summary>
        public static string openedURL;
        public static bool quitRequested;
        private static NetworkReachability? reachability;

        /// <summary>Read from the machine unless a test sets it.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return reachability ?? (NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            }
            set { reachability = value; }
        }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); openedURL = url; }
        public static void Quit() { Console.WriteLine("Quit"); quitRequested = true; }
    }

    /// <summary>Kept in one file, PlayerPrefs.txt in the working folder, read back on the next start.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static PlayerPrefs()
        {
            if (File.Exists(FileName))
                foreach (string line in File.ReadAllLines(FileName))
                    values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }
        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string value) ? value : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Values reach the file only through Save here, so values set without it are lost when the
        /// process ends; Unity also writes them when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(FileName, values.Select(p => p.Key + "\t" + p.Value)); }
    }

    public class WaitForSeconds
    {
        internal float left;
        public WaitForSeconds(float seconds) { left = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    /// <summary>
    /// Stand-in only: the open scene's objects and the player loop. Frame runs one frame: what was
    /// left for it (ad endings), Start once for each active behaviour not yet started, Update for
    /// each active one, the coroutines, then a scene load asked for during the frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static readonly List<Action> nextFrame = new List<Action>();

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<Action> actions = nextFrame.ToList();
            nextFrame.Clear();
            actions.ForEach(action => action());
            List<MonoBehaviour> behaviours = ActiveObjects().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update", null);
            foreach (IEnumerator routine in coroutines.ToList())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if (wait != null && (wait.left -= Time.deltaTime) > 0)
                    continue;
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            }
            foreach (AudioSource source in objects.SelectMany(o => o.components).OfType<AudioSource>())
                source.isPlaying = false;
            if (SceneManagement.SceneManager.pending != null)
                SceneManagement.SceneManager.Open(SceneManagement.SceneManager.pending);
        }

        /// <summary>Frames of a tenth of a second for the given time.</summary>
        public static void Run(float seconds)
        {
            for (float passed = 0; passed < seconds - 0.001f; passed += 0.1f)
                Frame(0.1f);
        }

        /// <summary>Calls a method, public or private, if the behaviour has it; as in the engine, an exception is logged.</summary>
        internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; public string name; }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        private static Scene active;
        internal static string pending;

        /// <summary>Stand-in only: adds a scene to the build list with the code that builds its objects.</summary>
        public static void Register(string name, Action build)
        {
            int index = buildList.FindIndex(scene => scene.name == name);
            if (index < 0)
                buildList.Add((name, build));
            else
                buildList[index] = (name, build);
        }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int sceneBuildIndex) { pending = buildList[sceneBuildIndex].name; }
        public static void LoadScene(string sceneName) { pending = sceneName; }

        /// <summary>Stand-in only: removes the old scene's objects and builds the named one at once.</summary>
        public static void Open(string sceneName)
        {
            pending = null;
            int index = buildList.FindIndex(scene => scene.name == sceneName);
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            active = new Scene { buildIndex = index, name = sceneName };
            Console.WriteLine("Scene " + sceneName + " loaded");
            buildList[index].build();
        }
    }
}
