// Stand-in for the Unity engine (not Unity's code): time, input, logging, the data path and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
    }

    /// <summary>Keys and axes as the host sets them; GetKeyDown is true only in the frame the key went down.</summary>
    public static class Input
    {
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
        public static bool GetKeyDown(KeyCode key) { return held.TryGetValue(key, out int frame) && frame == Time.frameCount; }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        /// <summary>Host side: press (down) or release a key before the next frame.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
            {
                held.Remove(key);
            }
            else if (!held.ContainsKey(key))
            {
                held[key] = Time.frameCount + 1;
            }
        }

        /// <summary>Host side: a gamepad or stick axis value.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        public static void LogException(Exception exception)
        {
            EngineHost.Errors.Add(exception);
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");

        /// <summary>The host may point it at another folder; it is made when it is read.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }
    }

    /// <summary>What the host registered under a path; anything else is a blank placeholder (missing art).</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host side: a prefab (taken out of the scene) or another asset under a path.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject prefab)
            {
                EngineHost.Remove(prefab, false);
            }
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : Load<GameObject>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object asset) && asset is T found)
            {
                return found;
            }
            T blank = (T)Activator.CreateInstance(typeof(T));
            blank.name = path.Substring(path.LastIndexOf('/') + 1);
            if (asset == null)
            {
                Register(path, blank);
            }
            return blank;
        }

        internal static void Reset() { assets.Clear(); }
    }
}
