// Stand-in for the Unity engine's platform services (Time, Input, KeyCode, Application,
// NetworkReachability, Debug, PlayerPrefs, WWW, Screen, Camera). No device: the host sets what a
// device would report, and PlayerPrefs live in memory unless the host names a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = 0;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode { None, Escape, Space, Return, Backspace, Mouse0, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        internal static HashSet<int> pressedButtons = new HashSet<int>();

        public static bool GetKeyDown(KeyCode key) { return pressedKeys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return pressedButtons.Contains(button); }

        internal static void EndFrame()
        {
            pressedKeys.Clear();
            pressedButtons.Clear();
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string version = "1.0";
        public static int targetFrameRate = -1;
        public static NetworkReachability internetReachability { get; internal set; }

        public static void OpenURL(string url)
        {
            EngineHost.LastOpenedURL = url;
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>Saves PlayerPrefs, as the engine does on quitting, and tells the host.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerPrefs.Save();
            EngineHost.QuitRequested = true;
        }

        internal static void Reset()
        {
            version = "1.0";
            targetFrameRate = -1;
            internetReachability = NetworkReachability.NotReachable;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Ints and strings in memory; Save writes them to the host's file when it named one.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }

        /// <summary>
        /// Nothing is written until Load has named a file, whereas Unity always writes prefs to its
        /// platform store.
        /// </summary>
        public static void Save()
        {
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add((kv.Value is int ? "i\t" : "s\t") + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString()));
            File.WriteAllLines(file, lines);
        }

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(value);
                else values[key] = value;
            }
        }

        internal static void Clear()
        {
            values.Clear();
            file = null;
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.components.ToArray())
                    if (c is Camera cam && cam && cam.enabled && cam.tag == "MainCamera" && cam.gameObject.activeInHierarchy) return cam;
                return null;
            }
        }
    }
}
