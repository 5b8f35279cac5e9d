// Stand-in for Unity's static services: Time, Input, Debug, Application, PlayerPrefs (kept in a file
// under persistentDataPath), JsonUtility (public fields through System.Text.Json), Resources (prefabs
// that the player registers) and the Inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { timeScale = 1; time = deltaTime = unscaledDeltaTime = 0; frameCount = 0; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>Set by the player: the pointer, and a key that is down for one frame.</summary>
        public static Vector3 mousePosition;
        public static KeyCode keyDown;
        /// <summary>
        /// Only one key can be down in a frame here, the one the player set; Unity reports every
        /// key pressed in that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        internal static void EndFrame() { keyDown = KeyCode.None; }
        internal static void Reset() { mousePosition = Vector3.zero; keyDown = KeyCode.None; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "games-data");
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string identifier = "com.example.games";

        /// <summary>Setting it reads the PlayerPrefs kept there.</summary>
        public static string persistentDataPath
        {
            get { return dataPath; }
            set { dataPath = value; PlayerPrefs.Load(); }
        }
        public static void OpenURL(string url) { Engine.Print("Application.OpenURL: " + url); }
        public static void Quit() { Engine.Print("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }
        static Dictionary<string, JsonElement> Values { get { if (values == null) Load(); return values; } }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            // Each Set rewrites the whole file at once; Unity keeps PlayerPrefs in a store of the
            // platform, not in a file under persistentDataPath.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility skips, so the
        /// JSON made here can hold keys that Unity's would not.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public static class Resources
    {
        /// <summary>The prefabs by path, as the player registers them.</summary>
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
