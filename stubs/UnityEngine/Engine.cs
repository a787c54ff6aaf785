// Stand-in of the Unity host: the frame loop that sends the scripts their messages (Engine,
// marked HOST), and Unity's Time, Input, Application, SceneManager, PlayerPrefs, QualitySettings,
// Debug and Screen. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>HOST: runs the scene frame by frame, in Unity's order.</summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float until;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static string activeScene = "", sceneToLoad;
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<KeyValuePair<int, Action>> s_Later = new List<KeyValuePair<int, Action>>();
        static HashSet<Tuple<Collider, Collider>> s_Touching = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static int s_Frame;

        public static void Frame(float deltaTime)
        {
            s_Frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] live = Live();
            // Awake waits for the next Frame here, even for objects made by Instantiate or new
            // GameObject, where Unity calls Awake at once on an active object.
            foreach (MonoBehaviour mb in live.Where(m => !m.awoken))
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            foreach (MonoBehaviour mb in live.Where(m => !m.started && m.enabled))
            {
                mb.started = true;
                Call(mb, "Start", null);
            }
            Triggers();
            // Only Update and OnGUI are sent each frame. There is no FixedUpdate or LateUpdate,
            // and OnGUI comes once, where Unity may call it several times a frame for its events.
            foreach (MonoBehaviour mb in Live().Where(m => m.started && m.enabled)) Call(mb, "Update", null);
            foreach (Routine r in s_Routines.ToArray()) Resume(r);
            foreach (MonoBehaviour mb in Live().Where(m => m.started && m.enabled)) Call(mb, "OnGUI", null);
            for (int i = 0; i < s_Later.Count; i++)
                if (s_Later[i].Key <= s_Frame)
                {
                    Action a = s_Later[i].Value;
                    s_Later.RemoveAt(i--);
                    a();
                }
            EndOfFrame();
        }

        /// <summary>Empties the scene and every piece of state the stand-ins keep, for tests.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            loading.Clear();
            s_Routines.Clear();
            s_Later.Clear();
            s_Touching.Clear();
            activeScene = "";
            sceneToLoad = null;
            Time.time = Time.deltaTime = 0;
            Input.Reset();
            PlayerPrefs.values.Clear();
            QualitySettings.SetQualityLevel(0);
            AudioListener.volume = 1;
            Application.openedURL = null;
            Application.quitRequested = false;
            Shader.Reset();
            PhotonNetwork.Reset();
        }

        /// <summary>Takes a built tree out of the scene and gives it back as a prefab.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            foreach (GameObject go in Tree(gameObject)) objects.Remove(go);
            return gameObject;
        }

        /// <summary>Runs an action at the end of the next frame, where Photon's callbacks come.</summary>
        internal static void Later(Action action) { s_Later.Add(new KeyValuePair<int, Action>(s_Frame + 1, action)); }

        /// <summary>Sends a message to every MonoBehaviour of the active objects that has it.</summary>
        internal static void Broadcast(string methodName)
        {
            foreach (MonoBehaviour mb in Live()) Call(mb, methodName, null);
        }

        static MonoBehaviour[] Live()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(t => Tree(t.gameObject)));
        }

        /// <summary>Calls a message, public or not, if the script has it; an exception is logged
        /// and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour mb, string methodName, object value)
        {
            var key = Tuple.Create(mb.GetType(), methodName);
            MethodInfo m;
            if (!s_Methods.TryGetValue(key, out m))
                s_Methods[key] = m = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, routine = routine };
            if (Step(r)) s_Routines.Add(r);
        }

        static void Resume(Routine r)
        {
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                s_Routines.Remove(r);
            else if (r.frame < s_Frame && Ready(r) && !Step(r))
                s_Routines.Remove(r);
        }

        static bool Ready(Routine r)
        {
            object wait = r.routine.Current;
            if (wait is WaitForSeconds) return Time.time >= r.until;
            if (wait is WWW) return ((WWW)wait).isDone;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            // Anything else, a nested coroutine included, resumes next frame; Unity waits for a
            // yielded coroutine to end.
            return true;
        }

        static bool Step(Routine r)
        {
            r.frame = s_Frame;
            try
            {
                if (!r.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            var w = r.routine.Current as WaitForSeconds;
            if (w != null) r.until = Time.time + w.seconds;
            return true;
        }

        // Two boxes that begin to overlap, one of them a trigger, each get OnTriggerEnter.
        static void Triggers()
        {
            // Only OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit as in Unity.
            Collider[] colliders = Physics.Colliders();
            var touching = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    var pair = Tuple.Create(a, b);
                    touching.Add(pair);
                    if (s_Touching.Contains(pair)) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            s_Touching = touching;
        }

        static void EndOfFrame()
        {
            foreach (Object o in destroys.ToArray()) Remove(o);
            destroys.Clear();
            if (sceneToLoad != null)
            {
                foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToArray()) Remove(go);
                activeScene = sceneToLoad;
                sceneToLoad = null;
                foreach (AsyncOperation op in loading) op.isDone = true;
                loading.Clear();
            }
            Input.EndFrame();
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            var c = o as Component;
            if (c != null) c.gameObject.components.Remove(c);
            var go = o as GameObject;
            if (go == null) return;
            foreach (GameObject g in Tree(go).ToArray())
            {
                g.destroyed = true;
                foreach (Component part in g.components) part.destroyed = true;
                objects.Remove(g);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only three keys, numbered from 0; Unity's KeyCode has many more, with other values.
    /// </summary>
    public enum KeyCode { UpArrow, DownArrow, Escape }

    /// <summary>Keys by Unity's names ("t", "escape", "up", "joystick button 7"); the mouse buttons
    /// are "mouse 0", "mouse 1"… Down and Up are true only in the frame in which the held state
    /// changed.</summary>
    public static class Input
    {
        static readonly Dictionary<string, bool> s_Held = new Dictionary<string, bool>();
        static Dictionary<string, bool> s_WasHeld = new Dictionary<string, bool>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        /// <summary>Settable by the HOST; y counts from the bottom of the screen.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(string name) { return Held(s_Held, name); }
        public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
        public static bool GetKeyDown(string name) { return Held(s_Held, name) && !Held(s_WasHeld, name); }
        public static bool GetKeyUp(string name) { return !Held(s_Held, name) && Held(s_WasHeld, name); }
        public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
        public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }

        public static float GetAxis(string axisName)
        {
            float v;
            // An axis never set gives 0 and values come back unsmoothed, where Unity throws an
            // ArgumentException for an axis not set up.
            return s_Axes.TryGetValue(axisName, out v) ? v : 0;
        }

        /// <summary>HOST: holds or releases a key.</summary>
        public static void SetKey(string name, bool held) { s_Held[name] = held; }

        /// <summary>HOST: holds or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool held) { SetKey("mouse " + button, held); }

        /// <summary>HOST: sets an axis.</summary>
        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        static bool Held(Dictionary<string, bool> keys, string name)
        {
            bool held;
            // An unknown key name gives false here; Unity throws an ArgumentException for it.
            return keys.TryGetValue(name, out held) && held;
        }

        static string Name(KeyCode key) { return key == KeyCode.UpArrow ? "up" : key == KeyCode.DownArrow ? "down" : "escape"; }

        internal static void EndFrame() { s_WasHeld = new Dictionary<string, bool>(s_Held); }

        internal static void Reset()
        {
            s_Held.Clear();
            s_WasHeld.Clear();
            s_Axes.Clear();
            mousePosition = new Vector3();
        }
    }

    public static class Application
    {
        /// <summary>HOST: the last address OpenURL was given, for nothing opens a browser here.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>HOST: Quit was called.</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.sceneToLoad = name; }

        /// <summary>
        /// Nothing is opened, and Quit does not end the program; both are only recorded for the
        /// host to read.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            openedURL = url;
        }

        public static void Quit() { quitRequested = true; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1 : 0.9f; } }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process; Unity keeps them on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
    }

    public static class QualitySettings
    {
        static int s_Level;

        public static void SetQualityLevel(int index) { s_Level = index; }
        public static int GetQualityLevel() { return s_Level; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 600, not the real window size as in Unity.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, when the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // The load is done at the end of the calling frame, with progress at 0.9 until then;
            // Unity spreads an async load over later frames.
            var op = new AsyncOperation();
            Engine.loading.Add(op);
            Application.LoadLevel(sceneName);
            return op;
        }

        /// <summary>
        /// Before any load the name is empty, where Unity's active scene has the name of the scene
        /// first loaded.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
