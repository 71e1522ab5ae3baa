// A plain stand-in for the Unity engine, written from this game's calls: the frame loop driven by
// the host (EnginePlayer), Time, Application, Input, PlayerPrefs and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The engine player's part, called by the host: scenes, frames, input.</summary>
    public static class EnginePlayer
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        static double fixedClock;

        /// <summary>While a scene is being built no Awake, OnEnable or Start runs.</summary>
        public static bool Loading { get; private set; }
        public static bool QuitRequested { get; set; }
        public static string SceneName { get; private set; } = "";
        /// <summary>Each distinct exception a script threw, as Unity would log it.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>The player starting afresh: clock at zero, no finger or key down, nothing pending.</summary>
        public static void Restart()
        {
            Time.fixedTime = Time.frameTime = fixedClock = 0;
            Time.time = 0;
            Input.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            QuitRequested = false;
        }

        /// <summary>Drops every object of the current scene and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            foreach (var root in roots.ToArray()) DestroyTree(root);
            roots.Clear();
            Sweep();
            Physics2D.contacts.Clear();
            Build(scenes[name]);
            SceneName = name;
        }

        /// <summary>Builds objects as a scene holds them, then wakes them.</summary>
        public static void Build(Action build)
        {
            Loading = true;
            try { build(); }
            finally { Loading = false; }
            foreach (var go in AllObjects())
                foreach (var c in go.components) Cloner.FillUnset(c);
            foreach (var root in roots.ToArray())
                if (root.activeInHierarchy) Activate(root);
        }

        public static void Frame()
        {
            // Each frame lasts exactly 1/targetFrameRate seconds (1/60 while it is unset), whereas
            // Unity measures deltaTime from real elapsed time.
            double dt = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            double step = Math.Round((double)Time.fixedDeltaTime, 6);
            Input.BeginFrame();
            fixedClock += dt;
            while (fixedClock >= step - 1e-9)
            {
                fixedClock -= step;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.fixedTime += step;
                Time.time = (float)Time.fixedTime;
                Run("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = (float)dt;
            Time.frameTime += dt;
            Time.time = (float)Time.frameTime;
            Run("Update");
            Run("LateUpdate");
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            Sweep();
            Input.EndFrame();
            PlayerPrefs.Flush();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60) - 1e-4);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Touch(int fingerId, float x, float y) => Input.Press(fingerId, new Vector2(x, y));
        public static void Lift(int fingerId) => Input.Lift(fingerId);
        public static void Key(KeyCode key, bool down)
        {
            if (down) Input.keys.Add(key);
            else Input.keys.Remove(key);
        }

        /// <summary>Every object of the scene, depth first.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static void Run(string message)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                if (!b.awoken || !b.Live) continue;
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                    if (!b.Live) continue;
                }
                Send(b, message);
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m) behaviours.Add(m);
            else if (c is Collider2D col) colliders.Add(col);
        }

        internal static void Wake(MonoBehaviour m)
        {
            m.awoken = true;
            Send(m, "Awake");
            if (m.enabled && !m.destroyed) Send(m, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (Loading || !go.activeInHierarchy || go.destroyed) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed && go.activeInHierarchy)
                {
                    if (!m.awoken) Wake(m);
                    else if (m.enabled) Send(m, "OnEnable");
                }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Appear(GameObject go)
        {
            if (go.activeInHierarchy) Activate(go);
        }

        internal static void Send(MonoBehaviour m, string message, object argument = null)
        {
            var key = (m.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (Type t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, argument == null ? Type.EmptyTypes : new[] { argument.GetType() }, null);
                messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(m, argument == null ? null : new[] { argument }); }
            catch (TargetInvocationException e)
            {
                string error = $"{m.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}";
                // Only the first occurrence of each message is recorded and printed, whereas Unity
                // logs an exception every time it is thrown.
                if (!Errors.Contains(error))
                {
                    Errors.Add(error);
                    Console.Error.WriteLine(error + Environment.NewLine + e.InnerException.StackTrace);
                }
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                go.transform.Detach();
                DestroyTree(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>OnDestroy on the whole tree while it still stands, then the tree is gone.</summary>
        static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            var tree = new List<GameObject>();
            var stack = new Stack<GameObject>();
            stack.Push(go);
            while (stack.Count > 0)
            {
                var o = stack.Pop();
                tree.Add(o);
                foreach (var child in o.transform.children) stack.Push(child.gameObject);
            }
            foreach (var o in tree)
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, "OnDestroy");
            foreach (var o in tree)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
            }
        }

        static void Sweep()
        {
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60;
        /// <summary>
        /// Fixed at 0.01 s and read-only here; in Unity fixedDeltaTime defaults to 0.02 s and
        /// scripts can set it.
        /// </summary>
        public static float fixedDeltaTime { get; } = 0.01f;
        public static float time { get; internal set; }
        /// <summary>
        /// Game-clock frame time rather than real time as in Unity, so it stands still within a
        /// frame and counts no time outside Frame.
        /// </summary>
        public static float realtimeSinceStartup => (float)frameTime;
        internal static double fixedTime, frameTime;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Fixed strings, whereas Unity returns the values set in the player settings.
        /// </summary>
        public static string productName => "Game";
        public static string version => "1.0";
        /// <summary>
        /// Only raises the flag that stops EnginePlayer.Run, whereas Unity ends the running player.
        /// </summary>
        public static void Quit() => EnginePlayer.QuitRequested = true;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

    public static class Input
    {
        class Finger { public Vector2 position, last; public bool fresh = true, lifted; }
        static readonly SortedDictionary<int, Finger> fingers = new SortedDictionary<int, Finger>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseDown;

        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Clear()
        {
            fingers.Clear();
            keys.Clear();
            touches = new Touch[0];
        }

        internal static void Press(int id, Vector2 position)
        {
            if (!fingers.TryGetValue(id, out var f) || f.lifted) fingers[id] = f = new Finger { last = position };
            f.position = position;
        }
        internal static void Lift(int id)
        {
            if (fingers.TryGetValue(id, out var f)) f.lifted = true;
        }
        internal static void BeginFrame()
        {
            var list = new List<Touch>();
            mouseDown = false;
            foreach (var pair in fingers)
            {
                var f = pair.Value;
                var phase = f.fresh ? TouchPhase.Began : f.lifted ? TouchPhase.Ended : f.position != f.last ? TouchPhase.Moved : TouchPhase.Stationary;
                if (f.fresh && f.lifted) continue;
                mouseDown |= phase == TouchPhase.Began;
                list.Add(new Touch { fingerId = pair.Key, position = f.position, phase = phase });
            }
            touches = list.ToArray();
            if (touches.Length > 0) mousePosition = touches[0].position;
        }
        internal static void EndFrame()
        {
            foreach (var id in new List<int>(fingers.Keys))
            {
                var f = fingers[id];
                if (f.lifted && !f.fresh) fingers.Remove(id);
                else if (!f.lifted) { f.fresh = false; f.last = f.position; }
            }
        }
    }

    /// <summary>Kept in one JSON file: $PLAYERPREFS_FILE, or ~/.game_playerprefs.json; changes are written at the end of the frame and by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedPath;
        static bool dirty;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game_playerprefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedPath != FilePath)
                {
                    loadedPath = FilePath;
                    values = File.Exists(loadedPath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedPath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            dirty = true;
        }

        /// <summary>Written at the end of each frame that changed a value.</summary>
        internal static void Flush()
        {
            // Unity writes PlayerPrefs to disk only on Save or when the application quits, not
            // after each frame.
            if (dirty) Save();
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            dirty = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        /// <summary>
        /// Scenes compare by name here, whereas Unity compares scene handles.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EnginePlayer.pendingScene = sceneName;
            return new AsyncOperation();
        }
        public static Scene GetActiveScene() => new Scene { name = EnginePlayer.SceneName };
        /// <summary>
        /// Any name gives a Scene, loaded or not, whereas Unity returns an invalid Scene for a name
        /// that is not loaded; here it equals GetActiveScene whenever the names agree.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene { name = name };
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Empty, unlike Unity's AsyncOperation, which has isDone, progress and a completed event.
    /// </summary>
    public class AsyncOperation { }
}
