// Plain stand-in of the Unity engine, not the engine: the members the game's scripts call, and the
// host's part that Unity's player plays (scenes in build order, frames, messages, coroutines, Invoke).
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
        internal bool destroyed;

        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        public static T FindObjectOfType<T>() where T : Component => Host.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(found => found != null);

        public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool active { get => activeSelf; set => SetActive(value); }

        /// <summary>
        /// Deactivating sends nothing here, while Unity sends OnDisable to the object's enabled
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            bool waking = value && !activeSelf;
            activeSelf = value;
            if (waking && !Host.building) Wake();
        }

        /// <summary>Awake (the first time) and OnEnable on each of its behaviours.</summary>
        internal void Wake()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Host.Wake(behaviour);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && !Host.building && component is MonoBehaviour behaviour) Host.Wake(behaviour);
            return component;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) received |= Host.Send(behaviour, methodName);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here: setting it sends no OnEnable or OnDisable, which Unity sends when a
        /// behaviour on an active object is enabled or disabled.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, whereas Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The host's part, not a Unity API: scenes, frames and a fresh launch.</summary>
    public static class Host
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static (string name, Action build)[] scenes;
        internal static bool building;
        internal static int activeScene, pendingScene = -1;
        internal static double time;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
        }

        public static IReadOnlyList<GameObject> Objects => objects;

        internal static string SceneName(int index) => scenes[index].name;

        internal static int SceneIndex(string name) => Array.FindIndex(scenes, scene => scene.name == name);

        /// <summary>The scenes in build order, each a name and the code that makes its objects.</summary>
        public static void Register(params (string name, Action build)[] buildOrder) => scenes = buildOrder;

        /// <summary>A fresh launch: every object dropped, kept ones included, time reset, scene 0 loaded.</summary>
        public static void Launch()
        {
            Drop(objects.ToList());
            routines.Clear();
            invokes.Clear();
            time = 0;
            frame = 0;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.Android;
            UnityPlayerActivity.current = new UnityPlayerActivity();
            Load(0);
        }

        /// <summary>Runs that many seconds of frames, counted in frames whatever the timeScale.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0; n--) Frame();
        }

        static void Frame()
        {
            frame++;
            time += Step * Time.timeScale;
            var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in live.Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in live.Where(b => b.started && b.gameObject.activeSelf)) Send(behaviour, "Update");
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeSelf) routines.Remove(routine);
                else if (frame > routine.frame && time >= routine.until) Resume(routine);
            }
            foreach (var call in invokes.Where(call => call.due <= time).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.gameObject.destroyed) Send(call.owner, call.method);
            }
            if (pendingScene >= 0) Load(pendingScene);
        }

        static void Load(int index)
        {
            pendingScene = -1;
            Drop(objects.Where(o => !o.kept).ToList());
            activeScene = index;
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (var made in objects.Skip(first).Where(o => o.activeSelf).ToList()) made.Wake();
        }

        /// <summary>
        /// Dropped objects get no OnDisable or OnDestroy here; Unity sends both when a scene
        /// unloads or an object is destroyed.
        /// </summary>
        static void Drop(List<GameObject> dropped)
        {
            foreach (var gone in dropped)
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled) Send(behaviour, "OnEnable");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            bool more = false;
            try { more = routine.steps.MoveNext(); }
            catch (Exception e) { Log(e); }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>Runs the behaviour's method of that name, if it has one; an exception is logged.</summary>
        internal static bool Send(MonoBehaviour behaviour, string method)
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (found == null) return false;
            try { found.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
            return true;
        }

        static void Log(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time => (float)Host.time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    /// <summary>Kept in memory: a launch in the same process keeps them, as a device does.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void DeleteAll() => prefs.Clear();

        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int number ? number : 0;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static string GetString(string key) => prefs.TryGetValue(key, out var value) && value is string text ? text : "";

        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public enum RuntimePlatform { LinuxEditor, Android }

    public static class Application
    {
        /// <summary>
        /// A settable field here, which GameTests sets to LinuxEditor; Unity's is read-only and
        /// reports where the player runs.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        static string dataPath;

        /// <summary>
        /// Created under the temp folder on first read, and settable to another folder; Unity's is
        /// read-only and given by the platform.
        /// </summary>
        public static string persistentDataPath
        {
            get => dataPath ??= Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LieDetector")).FullName;
            set => dataPath = Directory.CreateDirectory(value).FullName;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Loads the text table Resources/{path}.txt beside the game's assembly.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;

        /// <summary>
        /// An unknown name gives index -1, which leaves no load pending and logs nothing; Unity
        /// logs an error for a scene missing from the build.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = Host.SceneIndex(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Host.SceneName(Host.activeScene) };
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (var call in listeners.ToList()) call();
        }
    }
}
