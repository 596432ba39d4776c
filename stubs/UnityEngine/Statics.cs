// Stand-in for the Unity engine's static services (Time, Input, Screen, Application, Resources,
// Debug) and the driver that the start program and the tests use to run it. Time advances by a
// fixed 1/60 s step scaled by timeScale; keys and the mouse are set by the driver.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public enum KeyCode {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift, RightShift, LeftControl, Mouse0
    }

    public static class Time {
        public const float Step = 1f / 60f;
        static float s_TimeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get { return Step; } }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0f, value); } }

        internal static void BeginFrame() {
            frameCount++;
            deltaTime = Step * s_TimeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            realtimeSinceStartup += Step;
        }
        internal static void LevelLoaded() { timeSinceLevelLoad = 0; }
    }

    public static class Input {
        internal static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Now = new HashSet<KeyCode>(), s_Before = new HashSet<KeyCode>();
        internal static Vector3? s_AimWorld;
        public static Vector3 mousePosition { get; internal set; }

        internal static void BeginFrame() {
            s_Before = s_Now;
            s_Now = new HashSet<KeyCode>(s_Held);
            BeginFrameMouse();
        }

        internal static void BeginFrameMouse() {
            if (s_AimWorld.HasValue && Camera.main != null) {
                Vector3 p = Camera.main.WorldToScreenPoint(s_AimWorld.Value);
                mousePosition = new Vector3(p.x, p.y, 0);
            }
        }

        static KeyCode Parse(string name) {
            KeyCode k;
            return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
        }
        public static bool GetKey(KeyCode key) { return s_Now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Now.Contains(key) && !s_Before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Now.Contains(key) && s_Before.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool anyKey { get { return s_Now.Count > 0; } }
        public static bool anyKeyDown { get { foreach (KeyCode k in s_Now) if (!s_Before.Contains(k)) return true; return false; } }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        /// <summary>OnMouseOver each frame to the collider under the mouse, OnMouseExit when it leaves.</summary>
        static Collider s_Over;
        internal static void MouseMessages() {
            Collider now = null;
            if (Camera.main != null) {
                Ray ray = Camera.main.ScreenPointToRay(mousePosition);
                now = Physics.TopColliderAt(ray.origin);
            }
            if (s_Over != null && s_Over != now && s_Over.gameObject) s_Over.gameObject.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
            s_Over = now;
            if (now != null) {
                if (GetMouseButtonDown(0)) now.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
                now.gameObject.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public static class Screen {
        public static int width = 1280;
        public static int height = 720;
        public static bool showCursor = true;
    }

    public static class Application {
        public static string loadedLevelName { get; internal set; }
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-save");
        /// <summary>Loads a level the driver has at the end of the frame; another name is an error and the scene stays.</summary>
        public static void LoadLevel(string name) {
            if (Array.IndexOf(StandIn.Driver.LevelNames, name) < 0) {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Engine.s_PendingLevel = name;
        }
        public static void Quit() {
            StandIn.Driver.QuitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    public class TextAsset : Object {
        public string text { get; internal set; }
        public TextAsset(string name, string text) { this.name = name; this.text = text; }
    }

    public static class Resources {
        internal static Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();

        /// <summary>An object the start program registered under the path, else a text file of the
        /// game's Resources folder (the path without its extension).</summary>
        public static Object Load(string path) {
            Object o;
            if (s_Registered.TryGetValue(path, out o)) return o;
            string dir = Path.Combine(StandIn.Driver.ResourcesFolder, Path.GetDirectoryName(path) ?? "");
            string file = Path.GetFileName(path);
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, file + ".*"))
                    if (Path.GetFileNameWithoutExtension(f) == file) return new TextAsset(file, File.ReadAllText(f));
            return null;
        }
    }

    public static class Debug {
        public static void Log(object message) { StandIn.Driver.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) {
            StandIn.Driver.Errors.Add(message == null ? "Null" : message.ToString());
            StandIn.Driver.Print("ERROR: " + message);
        }
        public static void Break() { StandIn.Driver.Print("Debug.Break"); }
    }
}

namespace UnityEngine.StandIn {
    /// <summary>
    /// The stand-in's own driver, for the start program and the tests: builds levels through a
    /// callback, runs frames, sets keys and the mouse, registers Resources and prefabs, and collects
    /// every printed line.
    /// </summary>
    public static class Driver {
        /// <summary>Builds the named level's objects; Application.LoadLevel calls it at the end of a frame.</summary>
        public static Action<string> LevelBuilder;
        /// <summary>The levels LevelBuilder builds, the only ones Application.LoadLevel loads.</summary>
        public static string[] LevelNames = new string[0];
        public static Action<string> Output = Console.WriteLine;
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitRequested;

        public static void Print(string line) {
            Lines.Add(line);
            if (Output != null) Output(line);
        }

        /// <summary>Clears the scene and builds the level now; its objects get Awake and OnEnable once all exist.</summary>
        public static void LoadLevel(string name) { LoadLevelNow(name); }

        internal static void LoadLevelNow(string name) {
            Engine.ClearScene();
            Resources.s_Registered.Clear();
            Time.LevelLoaded();
            Application.loadedLevelName = name;
            Engine.s_Loading = true;
            try {
                if (LevelBuilder != null) LevelBuilder(name);
            } finally {
                Engine.FinishLoading();
            }
        }

        public static void Frame() { Engine.Frame(); }

        public static void Run(float seconds) {
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.Step));
            for (int i = 0; i < frames && !QuitRequested; i++) Engine.Frame();
        }

        public static void SetKey(KeyCode key, bool down) {
            if (down) Input.s_Held.Add(key); else Input.s_Held.Remove(key);
        }
        public static void ReleaseAllKeys() { Input.s_Held.Clear(); }

        /// <summary>Keeps the mouse over this ground point, whatever the camera does.</summary>
        public static void AimAt(Vector3 ground) { Input.s_AimWorld = ground; Input.BeginFrameMouse(); }

        public static void RegisterResource(string path, Object asset) { Resources.s_Registered[path] = asset; }

        /// <summary>Takes a built object out of the scene, as a prefab is: no lifecycle, not found by Find.</summary>
        public static GameObject MakeAsset(GameObject go) {
            Engine.RemoveFromScene(go);
            return go;
        }

        /// <summary>Every object of the scene, active or not, in the order they were made.</summary>
        public static IList<GameObject> SceneObjects { get { return Engine.s_Objects.AsReadOnly(); } }
    }
}
