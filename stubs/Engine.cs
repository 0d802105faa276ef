// Stand-in for the game engine's player loop and services (UnityEngine): frames, time, input,
// level loads, saved settings, logs. The host (the example, the tests) drives it with Engine.Step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        internal static int frame;
        internal static int pendingLevel = -2;
        internal static string pendingLevelName;

        /// <summary>One frame: time moves on, then Start, FixedUpdate, Update, coroutines, LateUpdate, destroys, a level load.</summary>
        public static void Step(float seconds = 0.02f)
        {
            frame++;
            Time.Advance(seconds);
            Input.BeginFrame();
            foreach (var b in behaviours.ToArray())
                if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; b.Send("Start"); }
            Send("FixedUpdate");
            Send("Update");
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.yieldFrame < frame && Time.now >= c.resumeAt - 1e-6 && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy)
                    c.Advance();
            coroutines.RemoveAll(c => c.done);
            Send("LateUpdate");
            foreach (var pending in pendingDestroys.ToArray())
            {
                if (pending.Value > Time.now + 1e-6) continue;
                pendingDestroys.Remove(pending);
                if (pending.Key is GameObject go) go.DestroyNow();
                else if (pending.Key is Component c && !c.destroyed) c.DestroyNow(c.gameObject.activeInHierarchy);
            }
            if (pendingLevel != -2)
            {
                Clear();
                Application.loadedLevel = pendingLevel;
                Application.loadedLevelName = pendingLevelName;
                pendingLevel = -2;
            }
        }

        private static void Send(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) b.Send(message);
        }

        /// <summary>Frames of the given length until that much time has passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (double t = 0; t < seconds - 1e-6; t += step) Step(step);
        }

        /// <summary>Calls OnDrawGizmos on every active behaviour, as the editor does when it draws the scene.</summary>
        public static void DrawGizmos()
        {
            foreach (var b in behaviours.ToArray()) if (b.isActiveAndEnabled) b.Send("OnDrawGizmos");
        }

        private static void Clear()
        {
            foreach (var go in objects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
        }

        /// <summary>An empty scene, and all of the stand-in's own state back to its start.</summary>
        public static void Reset()
        {
            Clear();
            frame = 0;
            pendingLevel = -2;
            Time.Reset();
            Input.Reset();
            Application.loadedLevel = 0;
            Application.loadedLevelName = "0";
            Application.platform = RuntimePlatform.LinuxEditor;
            Application.quitCalled = false;
            Screen.width = 800;
            Screen.height = 480;
            PlayerPrefs.DeleteAll();
            Debug.logs.Clear();
            Debug.errors.Clear();
            Gizmos.lines.Clear();
            Physics.ignored.Clear();
            AndroidJavaObject.calls.Clear();
            Random.Reset();
            EasyJoystick.ClearEvents();
            EasyButton.ClearEvents();
            EasyTouch.ClearEvents();
            Ads.Clear();
        }
    }

    public static class Time
    {
        internal static double now;
        private static double realTime;
        public static float deltaTime { get; private set; }
        public static float time { get { return (float)now; } }
        public static float realtimeSinceStartup { get { return (float)realTime; } }
        public static float timeScale = 1f;

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            now += deltaTime;
            realTime += seconds;
        }

        internal static void Reset() { now = 0; realTime = 0; deltaTime = 0; timeScale = 1f; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        private static bool pendingClick, clickThisFrame;
        private static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysThisFrame = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Host: the next frame sees mouse button 0 go down and up at this screen point (a tap).
        /// A frame's input stays readable until the next frame begins.</summary>
        public static void Click(Vector3 screenPoint) { mousePosition = screenPoint; pendingClick = true; }
        /// <summary>Host: the next frame sees this key go down and up.</summary>
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }
        /// <summary>Host: the value GetAxis gives for this axis from now on.</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && clickThisFrame; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && clickThisFrame; }
        public static bool GetKeyDown(KeyCode key) { return keysThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysThisFrame.Contains(key); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

        internal static void BeginFrame()
        {
            clickThisFrame = pendingClick;
            pendingClick = false;
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(pendingKeys);
            pendingKeys.Clear();
            if (clickThisFrame && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out RaycastHit hit))
                Physics.SendTo(hit.collider.gameObject, "OnMouseDown");
        }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            pendingClick = clickThisFrame = false;
            pendingKeys.Clear();
            keysThisFrame.Clear();
            axes.Clear();
        }
    }

    public enum RuntimePlatform { LinuxEditor, WindowsPlayer, Android }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "0";
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        /// <summary>Host: true once a script has asked the player to quit.</summary>
        public static bool quitCalled;

        /// <summary>The level loads at the end of this frame, as a scene index.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; Engine.pendingLevelName = index.ToString(); }
        /// <summary>A level loaded by name has no build index here: loadedLevel becomes -1.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = -1; Engine.pendingLevelName = name; }
        public static void Quit() { quitCalled = true; }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        /// <summary>Host: every message logged, and every error, in order.</summary>
        public static readonly List<string> logs = new List<string>();
        public static readonly List<string> errors = new List<string>();
        public static void Log(object message) { logs.Add(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { errors.Add(message.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        /// <summary>Host: the lines drawn, as start and end points.</summary>
        public static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>>();
        public static void DrawLine(Vector3 from, Vector3 to) { lines.Add(new KeyValuePair<Vector3, Vector3>(from, to)); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random(1);
        internal static void Reset() { random = new System.Random(1); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>No Java here: a class keeps the calls made through it, and a static call hands back a new object.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string method, params object[] args) { calls.Add(className + "." + method); }
        public T CallStatic<T>(string method, params object[] args) where T : AndroidJavaObject
        {
            calls.Add(className + "." + method);
            return (T)new AndroidJavaObject(className);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
