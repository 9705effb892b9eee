// Stand-in for the Unity engine (UnityEngine): Debug (to standard output), Input (fed by the host), Screen,
// Application, PlayerPrefs (a JSON file) and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, then raises Application.logMessageReceived with an empty
        /// stack trace, where Unity passes the captured trace.
        /// </summary>
        static void Write(LogType type, string text)
        {
            var line = type == LogType.Log ? text : $"[{type}] {text}";
            Console.Out.WriteLine(line);
            Application.Raise(text, type);
        }
        public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null");
        /// <summary>
        /// The context object is dropped here and in the other context overloads; Unity uses it to
        /// link the Console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString() ?? "Null");
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null");
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        /// <summary>
        /// Listeners get the whole e.ToString(), stack included, as the condition, with an empty
        /// stack trace argument.
        /// </summary>
        public static void LogException(Exception e) => Write(LogType.Exception, e.ToString());
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow = 273, DownArrow, RightArrow, LeftArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Keys and the pointer come from the host's typed commands; key presses last one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly List<Touch> s_Touches = new List<Touch>();
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Count) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);

        /// <summary>The host's key command: down for this frame.</summary>
        public static void PressKey(KeyCode key) => s_Down.Add(key);
        /// <summary>The host's touch: one touch held with the given movement for this frame.</summary>
        public static void SetTouch(Vector2 position, Vector2 delta, TouchPhase phase)
        {
            s_Touches.Clear();
            s_Touches.Add(new Touch { position = position, deltaPosition = delta, phase = phase });
            mousePosition = position;
        }
        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080, unlike Unity, which reports the current screen or
        /// window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum RuntimePlatform { LinuxPlayer = 13, Android = 11, IPhonePlayer = 8 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);

        /// <summary>
        /// Always true and always LinuxPlayer here; Unity gives false in Edit Mode and reports the
        /// platform actually running.
        /// </summary>
        public static bool isPlaying => true;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>SYRITRA_DATA_DIR when set (tests use a temp folder), else the user's data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                // Unity builds this path from the platform and the company and product names; here
                // it comes from this variable or the local application data folder, and the folder
                // is created if absent.
                var dir = Environment.GetEnvironmentVariable("SYRITRA_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyriTra");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static void Quit() => Engine.Quit();
    }

    /// <summary>Kept in memory and written to playerprefs.json in <see cref="Application.persistentDataPath"/> on Save and on quit.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return s_Values;
            }
        }
        internal static void Reload() { s_Values = null; }
        static void Set(string key, object value) => Values[key] = JsonSerializer.SerializeToElement(value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            if (s_Values == null) return;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyAttribute : Attribute { }
    /// <summary>
    /// These constructors drop their arguments; Unity's attributes keep them in public fields such
    /// as header, tooltip, min and max.
    /// </summary>
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0, m_Type1;
        /// <summary>
        /// Unity also has a constructor taking three component types; this stub takes one or two.
        /// </summary>
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
}
