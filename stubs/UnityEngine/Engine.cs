// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, messages sent by
// name, Invoke, coroutines on simulated time, and the Application, SceneManager, Resources,
// PlayerPrefs, Debug and Input classes. The console player (or a test) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Simulated seconds per frame.</summary>
        public const float FrameTime = 0.05f;
        public static double time { get; private set; }
        /// <summary>What the engine and the stand-ins printed, for the console player to show.</summary>
        public static readonly List<string> Output = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool building;

        static readonly List<(double due, long seq, Component owner, Action action)> timers = new List<(double, long, Component, Action)>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static long sequence;
        static int pendingScene = -1;
        internal static int loadedScene = -1;

        public static void RegisterScene(int index, string name, Action build)
        {
            while (scenes.Count <= index) scenes.Add((null, null));
            scenes[index] = (name, build);
        }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].name : ""; }

        /// <summary>A prefab that Instantiate copies by calling the factory.</summary>
        public static GameObject Prefab(string name, Func<GameObject> factory) { return new GameObject(name, factory); }

        public static void Print(string line) { Output.Add(line); }

        /// <summary>Drops every object, timer and pending load, then loads the scene at once.</summary>
        public static void Start(int scene)
        {
            foreach (GameObject go in Roots()) Remove(go);
            timers.Clear();
            toDestroy.Clear();
            Output.Clear();
            Input.Clear();
            pendingScene = -1;
            Load(scene);
        }

        public static void Frame()
        {
            time += FrameTime;
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour mb && mb.awoken && !mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.started && Live(mb)) Send(mb, message);
                }
            }
            // Invoke calls and coroutine steps run here, after LateUpdate, by due time and then by
            // scheduling order; Unity resumes WaitForSeconds coroutines after Update but before
            // LateUpdate.
            Predicate<(double due, long seq, Component owner, Action action)> isDue = t => t.due <= time + 1e-6;
            var due = timers.FindAll(isDue).OrderBy(t => t.due).ThenBy(t => t.seq).ToList();
            timers.RemoveAll(isDue);
            foreach (var t in due)
            {
                if (!t.owner.destroyed) Guard(t.action);
            }
            foreach (Object o in toDestroy.ToArray()) Remove(o as GameObject ?? ((Component)o).gameObject);
            toDestroy.Clear();
            Input.Clear();
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                // Only roots whose keep flag is clear are removed, and the new scene loads at the
                // end of the frame that asked for it.
                foreach (GameObject go in Roots().Where(r => !r.keep)) Remove(go);
                Load(scene);
            }
        }

        public static void Run(float seconds)
        {
            // The frame count is rounded: 2.5 seconds gives 50 frames, and 0.02 seconds gives
            // none.
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        /// <summary>Sends a message such as OnApplicationPause to every live script.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && Live(mb)) Send(mb, message, args);
            }
        }

        static bool Live(MonoBehaviour mb) { return mb.enabled && mb.gameObject.activeInHierarchy; }

        static void Load(int scene)
        {
            loadedScene = scene;
            building = true;
            int first = objects.Count;
            try { scenes[scene].build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToArray()) Wake(go, false);
        }

        internal static Object Clone(Object original)
        {
            GameObject prefab = (GameObject)original;
            building = true;
            GameObject copy;
            try { copy = prefab.factory(); }
            finally { building = false; }
            copy.name = prefab.name + "(Clone)";
            Wake(copy, false);
            return copy;
        }

        /// <summary>
        /// Awake then OnEnable for each script of an active object, in hierarchy order. With all set
        /// (SetActive(true)) scripts woken before get OnEnable again.
        /// </summary>
        internal static void Wake(GameObject go, bool all)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!(c is MonoBehaviour mb) || (mb.awoken && !all)) continue;
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
                if (mb.enabled && go.activeInHierarchy) Send(mb, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (go.activeInHierarchy) Wake(child.gameObject, all);
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Send(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Disable(child.gameObject);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            // Unlike Unity, destroyed scripts get OnDisable but no OnDestroy.
            if (go.activeInHierarchy) Disable(go);
            go.transform.SetParent(null);
            HashSet<GameObject> gone = new HashSet<GameObject>(go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject));
            foreach (GameObject o in gone)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects.RemoveAll(gone.Contains);
            components.RemoveAll(c => gone.Contains(c.gameObject));
        }

        internal static void Schedule(Component owner, double delay, Action action)
        {
            timers.Add((time + delay, sequence++, owner, action));
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Only WaitForSeconds sets the delay; any other yielded value, null included, waits
            // one frame. A coroutine whose object is inactive when its step falls due stops for
            // good.
            Schedule(owner, wait != null ? wait.seconds : FrameTime, () =>
            {
                if (owner.gameObject.activeInHierarchy) Step(owner, routine);
            });
        }

        internal static void LoadScene(int index) { pendingScene = index; }

        /// <summary>Calls a method by name, private too, as Unity sends its messages.</summary>
        internal static void Send(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (m != null) Guard(() => m.Invoke(target, args));
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Print("Exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>The live objects of the scene, roots in creation order.</summary>
        public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToArray(); }
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value here; Unity takes it from the player settings.
        /// </summary>
        public static string bundleIdentifier = "com.yourcompany.wordpuzzle";
        public static string productName = "word puzzle";
        public static string persistentDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), bundleIdentifier);
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static int loadedLevel { get { return Engine.loadedScene; } }
        public static string loadedLevelName { get { return Engine.SceneName(Engine.loadedScene); } }

        public static void LoadLevel(int index) { Engine.LoadScene(index); }
        /// <summary>
        /// An unknown name gives index -1, which cancels any pending load, where Unity reports an
        /// error.
        /// </summary>
        public static void LoadLevel(string name) { Engine.LoadScene(Engine.SceneIndex(name)); }
        public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            public static void LoadScene(int index) { Engine.LoadScene(index); }
            public static void LoadScene(string name) { Engine.LoadScene(Engine.SceneIndex(name)); }
            public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();

        /// <summary>Registers what Resources.Load and LoadAll give for a name.</summary>
        public static void Add(string name, params Object[] found) { assets[name] = found; }

        public static Object Load(string name) { return assets.TryGetValue(name, out Object[] a) ? a[0] : null; }
        public static T[] LoadAll<T>(string name) where T : Object
        {
            return assets.TryGetValue(name, out Object[] a) ? a.OfType<T>().ToArray() : new T[0];
        }
    }

    /// <summary>Ints kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        /// <summary>
        /// Writes the file on every SetInt, where Unity writes PlayerPrefs to disk on Save or on
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("" + message); }
        /// <summary>
        /// Prints exactly like Log, with no mark that it is a warning.
        /// </summary>
        public static void LogWarning(object message) { Engine.Print("" + message); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    /// <summary>One touch and one key, set by the console player or a test for the next frame.</summary>
    public static class Input
    {
        static TouchPhase? touch;
        static KeyCode key;

        public static void SetTouch(TouchPhase phase) { touch = phase; }
        public static void PressKey(KeyCode code) { key = code; }
        internal static void Clear() { touch = null; key = KeyCode.None; }

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
        /// <summary>
        /// The index is ignored; there is at most one touch.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { phase = touch.Value }; }
        public static bool GetKeyDown(KeyCode code) { return key == code; }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }
}
