// Stand-in for Unity's static services: Debug and the one log, Application, Screen, Input,
// PlayerPrefs (in memory for the run), Resources (blank prefabs unless the host filled one)
// and RuntimeInitializeOnLoadMethod.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Application.Report(message?.ToString(), LogType.Log); }
        public static void LogError(object message) { Application.Report(message?.ToString(), LogType.Error); }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// This only logs the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("url " + url); }

        internal static void Report(string message, LogType type) { logMessageReceived?.Invoke(message, "", type); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1334;
        public static int height { get; private set; } = 750;

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset() { width = 1334; height = 750; }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            // Each write is logged, which Unity does not do.
            Debug.Log("pref " + key + "=" + value);
        }

        internal static void Clear() { ints.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>Fills a prefab when it is first made: the host's stand-in for the project's assets.</summary>
        internal static Action<string, GameObject> filler;

        /// <summary>
        /// A path with no asset gives a blank prefab here, never null as in Unity's Resources.Load.
        /// </summary>
        public static Object Load(string path) { return Prefab(path); }

        /// <summary>The prefab of a path, made blank on first use; the host fills it.</summary>
        internal static GameObject Prefab(string path)
        {
            if (!prefabs.TryGetValue(path, out var prefab))
            {
                prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), null);
                prefabs[path] = prefab;
                filler?.Invoke(path, prefab);
            }
            return prefab;
        }

        internal static void Clear() { prefabs.Clear(); }
    }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType { get; }
        public RuntimeInitializeOnLoadMethodAttribute() : this(RuntimeInitializeLoadType.AfterSceneLoad) { }
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
    }
}
