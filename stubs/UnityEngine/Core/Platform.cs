// Stands in for the Unity engine (headless): Debug, Input, Application, Screen, PlayerPrefs, Android bridge, quality.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
        public static void AssertFormat(bool condition, string format, params object[] args)
        {
            if (!condition) Console.Error.WriteLine("Assertion failed: " + string.Format(format, args));
        }
    }

    public enum KeyCode { Tab = 9, Escape = 27 }

    public static class Input
    {
        static Vector3 mouse;
        static bool held, pendDown, pendUp, down, up;
        static readonly HashSet<KeyCode> pendKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 is tracked, so other buttons always report false here, unlike Unity, which
        /// reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        internal static void SetMouse(Vector3 position, bool buttonDown)
        {
            mouse = position;
            if (buttonDown && !held) pendDown = true;
            if (!buttonDown && held) pendUp = true;
            held = buttonDown;
        }
        internal static void PressKey(KeyCode key) { pendKeys.Add(key); }

        internal static void BeginFrame()
        {
            down = pendDown; up = pendUp; pendDown = pendUp = false;
            keys.UnionWith(pendKeys); pendKeys.Clear();
        }
        internal static void EndFrame() { down = up = false; keys.Clear(); }
        internal static void Clear() { EndFrame(); pendDown = pendUp = held = false; pendKeys.Clear(); mouse = Vector3.zero; }
    }

    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        internal static string DataDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string persistentDataPath { get { return DataDir; } }
        /// <summary>
        /// This is always LinuxPlayer, whatever machine runs the code, so Android-only branches
        /// never run.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static void Quit() { Host.Quit(); }
        /// <summary>
        /// This only logs the URL and never opens it, unlike Unity, which opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed at 1280 by 720, unlike Unity, which reports the actual
        /// window or display size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// This has an empty body, so quality levels are never changed, unlike Unity.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
    }

    // Kept in a file ("prefs.txt", one key a line) in the persistence folder.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;

        static string File_ { get { return Path.Combine(Application.DataDir, "prefs.txt"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, string>();
                if (File.Exists(File_))
                    foreach (var line in File.ReadAllLines(File_))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) data[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                    }
                return data;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in data) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
            File.WriteAllLines(File_, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Data.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        }
        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity writes to disk on
        /// PlayerPrefs.Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value.ToString(); Save(); }
        public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Data[key] = value ?? ""; Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }

        internal static void Clear() { data = null; }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        internal static Exception Fail() { return new Exception("AndroidJavaObject: no Java VM (not on an Android device)"); }
        public void CallStatic(string methodName, params object[] args) { throw Fail(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw Fail(); }
        public T GetStatic<T>(string fieldName) { throw Fail(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw Fail(); }
    }
}
