// Stand-in for the Unity engine's data and platform services: PlayerPrefs (kept in a JSON file in
// Application.persistentDataPath, named by GAME_DATA_DIR), JsonUtility (System.Text.Json with
// fields), Resources (a registry the start fills), SceneManager (scene setups the start
// registers), Application, Debug, Input (fed by the start) and Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static partial class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), ".player-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static partial class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void LogException(Exception ex) { Console.WriteLine("EXCEPTION: " + ex); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static partial class PlayerPrefs
    {
        private static Dictionary<string, JsonNode> values;
        private static string loadedFrom;
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        private static Dictionary<string, JsonNode> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, JsonNode>();
                    loadedFrom = path;
                    if (File.Exists(path))
                        foreach (KeyValuePair<string, JsonNode> kv in JsonNode.Parse(File.ReadAllText(path)).AsObject())
                            values[kv.Key] = kv.Value?.DeepClone();
                }
                return values;
            }
        }
        private static void Set(string key, JsonNode value)
        {
            Values[key] = value;
            JsonObject o = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> kv in values) o[kv.Key] = kv.Value?.DeepClone();
            File.WriteAllText(FilePath, o.ToJsonString());
        }
        private static T Get<T>(string key, T fallback)
        {
            if (!Values.TryGetValue(key, out JsonNode n) || n == null) return fallback;
            try { return n.GetValue<T>(); } catch (Exception) { return fallback; }
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, JsonValue.Create(value)); }
        public static void SetFloat(string key, float value) { Set(key, JsonValue.Create(value)); }
        public static void SetString(string key, string value) { Set(key, JsonValue.Create(value)); }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFieldsOnly } }
        };
        // Unity serializes public fields and [SerializeField] private ones, not properties.
        private static void UnityFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
                if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
            for (Type t = info.Type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(SerializeField)) || info.Properties.Any(p => p.Name == f.Name)) continue;
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    FieldInfo field = f;
                    p.Get = o => field.GetValue(o);
                    p.Set = (o, v) => field.SetValue(o, v);
                    info.Properties.Add(p);
                }
        }
        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
        }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public static partial class Resources
    {
        private static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        /// <summary>The start registers each prefab and asset the code loads, under its path.</summary>
        public static void Register(string path, Object asset) { registry[path] = asset; }
        public static Object Load(string path) { return registry.TryGetValue(path, out Object o) ? o : null; }
        public static T Load<T>(string path) where T : Object
        {
            Object o = Load(path);
            if (o is T t) return t;
            if (o is GameObject g && typeof(Component).IsAssignableFrom(typeof(T))) return g.GetComponent<T>();
            return null;
        }
    }

    public static partial class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum KeyCode
    {
        None, Space, Return, Escape, Backspace,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int fingerId;
    }

    public static partial class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static readonly bool[] buttonDown = new bool[3], buttonHeld = new bool[3];
        private static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int b) { return buttonDown[b]; }
        /// <summary>Held from the mouse's down to its up; a finger on the screen holds the left button, as Unity's mouse simulation does.</summary>
        public static bool GetMouseButton(int b) { return buttonHeld[b] || (b == 0 && touches.Count > 0); }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Fed by the start for one frame at a time.
        public static void PressKey(KeyCode key) { down.Add(key); up.Add(key); }
        public static void MouseDown(Vector3 position) { mousePosition = position; buttonDown[0] = buttonHeld[0] = true; }
        public static void MouseUp(Vector3 position) { mousePosition = position; buttonHeld[0] = false; }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) buttonDown[i] = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static Scene active;
        private static int? pending;

        /// <summary>The start registers each scene's setup, in build order.</summary>
        public static void Register(string name, Action build) { scenes.Add((name, build)); }
        public static void ClearRegistry() { scenes.Clear(); pending = null; }
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int index)
        {
            pending = index;
        }
        public static void LoadScene(string name) { LoadScene(scenes.FindIndex(s => s.name == name)); }
        /// <summary>As in Unity, a scene asked for loads in the next frame, before that frame's Start calls.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            int index = pending.Value;
            pending = null;
            LoadNow(index);
        }
        /// <summary>Replaces the scene at once: the old scene's objects go, then the new one is built (objects destroyed in its Awake go before its first frame).</summary>
        public static void LoadNow(int index)
        {
            Engine.ClearScene(Engine.Roots.Where(g => !g.dontDestroyOnLoad).ToList());
            active = new Scene { buildIndex = index, name = scenes[index].name };
            scenes[index].build();
            Engine.FlushDestroys();
        }
    }
}
