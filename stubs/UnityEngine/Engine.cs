// Stand-in for Unity's player loop and scene manager: the frame (Start, Update, Invokes and
// coroutines, tweens, destroys, scene loads) on game time at 60 frames a second, and the
// objects of the loaded scenes. The host drives it; the game never calls it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 60;
        internal const string DontDestroyScene = "DontDestroyOnLoad";

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public bool stopped;
        }

        class Timer
        {
            public double due;
            public long seq;
            public Component owner;
            public Action action;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<(string name, LoadSceneMode mode)> pendingLoads = new List<(string, LoadSceneMode)>();
        static readonly HashSet<(string scene, string name)> held = new HashSet<(string, string)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<string> loadedScenes = new List<string>();
        internal static string activeScene;
        static string loadingScene;
        static long seq;
        internal static double now;
        internal static Action tweenTick;
        internal static Action resetting;

        internal static string SceneForNewObjects { get { return loadingScene ?? activeScene; } }

        /// <summary>Clears the world: objects, scenes, time, prefs, input, tweens.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            pendingDestroys.Clear();
            pendingLoads.Clear();
            held.Clear();
            loadedScenes.Clear();
            activeScene = null;
            loadingScene = null;
            now = 0;
            Time.frameCount = 0;
            PlayerPrefs.Clear();
            Resources.Clear();
            Screen.Reset();
            Input.acceleration = Vector3.zero;
            Input.mousePosition = Vector3.zero;
            Application.targetFrameRate = -1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            resetting?.Invoke();
        }

        /// <summary>Runs the BeforeSceneLoad methods, then loads the first scene.</summary>
        public static void Boot(string firstScene, params Assembly[] scripts)
        {
            foreach (var asm in scripts)
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    // Only BeforeSceneLoad methods run here. Methods marked AfterSceneLoad, which
                    // is the attribute's default, are never called, while Unity runs them once the
                    // first scene has loaded.
                    if (a != null && a.loadType == RuntimeInitializeLoadType.BeforeSceneLoad) m.Invoke(null, null);
                }
            }
            ProcessLoads();
            SceneManager.LoadScene(firstScene);
            ProcessLoads();
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            now = Time.frameCount / (double)FramesPerSecond;
            StartPending();
            foreach (var mb in behaviours.ToList())
            {
                if (mb.started && Live(mb) && mb.enabled) CallMessage(mb, "Update");
            }
            while (true)
            {
                var due = timers.Where(t => t.due <= now + 1e-6).OrderBy(t => t.due).ThenBy(t => t.seq).FirstOrDefault();
                if (due == null) break;
                timers.Remove(due);
                if (due.owner != null && (due.owner.destroyed || due.owner.gameObject.destroyed)) continue;
                due.action();
            }
            tweenTick?.Invoke();
            DestroyPending();
            ProcessLoads();
        }

        /// <summary>Runs Start of the behaviours that have not started, as before a frame.</summary>
        public static void StartPending()
        {
            foreach (var mb in behaviours.ToList())
            {
                if (Live(mb) && mb.enabled) EnsureStarted(mb);
            }
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * FramesPerSecond);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>The objects of the loaded scenes, active or not.</summary>
        internal static IEnumerable<GameObject> AllObjects
        {
            get { return objects.Where(o => !o.destroyed && o.scene != null && loadedScenes.Contains(o.scene)).ToList(); }
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && !mb.gameObject.destroyed && mb.gameObject.activeSelf && mb.gameObject.scene != null;
        }

        internal static void Register(GameObject go, bool isNew = true)
        {
            if (isNew) objects.Add(go);
            if (go.scene != null) held.Add((go.scene, go.name));
        }

        internal static GameObject Find(string name)
        {
            foreach (var o in objects)
            {
                if (o.name == name && !o.destroyed && o.activeSelf && o.scene != null && loadedScenes.Contains(o.scene)) return o;
            }
            if (loadedScenes.Any(s => held.Contains((s, name)))) return null;
            if (activeScene == null) return null;
            // A name that no loaded scene has held yet gives a new blank object in the active
            // scene, where Unity's GameObject.Find returns null. A held name whose object is gone
            // or inactive gives null.
            return new GameObject(name, activeScene);
        }

        internal static GameObject FindWithTag(string tag)
        {
            return objects.FirstOrDefault(o => o.tag == tag && !o.destroyed && o.activeSelf && o.scene != null && loadedScenes.Contains(o.scene));
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || !mb.gameObject.activeSelf || mb.gameObject.scene == null) return;
            mb.awoken = true;
            behaviours.Add(mb);
            CallMessage(mb, "Awake");
        }

        /// <summary>Sends an engine message (a contact) to one behaviour of an active object.</summary>
        internal static void Message(MonoBehaviour mb, string name, object argument)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m != null && Live(mb)) Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { argument });
        }

        /// <summary>Runs a behaviour's Start now if it has not run yet.</summary>
        internal static void EnsureStarted(MonoBehaviour mb)
        {
            if (mb.started || !mb.awoken) return;
            mb.started = true;
            CallMessage(mb, "Start");
        }

        static void CallMessage(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a script method as Unity does: an exception is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args);
                // Only a Start that returns an IEnumerator is run as a coroutine, and any other
                // message's IEnumerator is discarded. Unity also runs collision and trigger
                // messages written as coroutines.
                if (result is IEnumerator routine && m.Name == "Start") mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + m.Name);
            }
        }

        internal static void Schedule(Component owner, float delay, Action action)
        {
            timers.Add(new Timer { due = now + Math.Max(0f, delay), seq = seq++, owner = owner, action = action });
        }

        internal static void Step(Routine r)
        {
            if (r.stopped || r.owner.destroyed || r.owner.gameObject.destroyed) return;
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + r.owner.GetType().Name);
                more = false;
            }
            if (r.stopped) return;
            if (!more)
            {
                r.owner.routines.Remove(r);
                return;
            }
            // Anything yielded other than WaitForSeconds, including a Coroutine or a nested
            // IEnumerator, waits one frame here, whereas Unity waits for a yielded coroutine to
            // finish.
            float wait = r.body.Current is WaitForSeconds w ? w.seconds : 1f / FramesPerSecond;
            Schedule(r.owner, wait, () => Step(r));
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t <= 0) { pendingDestroys.Add(obj); return; }
            Schedule(null, t, () => { if (!obj.destroyed) pendingDestroys.Add(obj); });
        }

        static void DestroyPending()
        {
            foreach (var obj in pendingDestroys.ToList()) DestroyNow(obj);
            pendingDestroys.Clear();
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent to a destroyed behaviour, unlike Unity, which
        /// calls them.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (var c in go.components) DestroyNow(c);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); behaviours.Remove(mb); }
                if (c is Transform) DestroyNow(c.gameObject);
            }
        }

        internal static void QueueLoad(string name, LoadSceneMode mode)
        {
            pendingLoads.Add((name, mode));
        }

        static void ProcessLoads()
        {
            while (pendingLoads.Count > 0)
            {
                var (name, mode) = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var o in objects.Where(o => o.scene != null && o.scene != DontDestroyScene).ToList()) DestroyNow(o);
                    held.RemoveWhere(h => h.scene != DontDestroyScene);
                    loadedScenes.Clear();
                    loadedScenes.Add(DontDestroyScene);
                    activeScene = name;
                }
                if (!loadedScenes.Contains(DontDestroyScene)) loadedScenes.Add(DontDestroyScene);
                loadedScenes.Add(name);
                if (activeScene == null) activeScene = name;
                Debug.Log("scene " + name);
                loadingScene = name;
                try { SceneManager.OnLoaded(new Scene(name), mode); }
                finally { loadingScene = null; }
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame is a fixed 1/60 second, and time is frames divided by 60, whatever real time
        /// passes. In Unity both follow the real length of each frame.
        /// </summary>
        public static float deltaTime { get { return 1f / Engine.FramesPerSecond; } }
        public static float time { get { return (float)Engine.now; } }
        /// <summary>
        /// This is an internal field, so game scripts cannot read it, whereas Unity's
        /// Time.frameCount is a public property.
        /// </summary>
        internal static int frameCount;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        internal Scene(string name) { this.name = name; }
        public bool IsValid() { return name != null && UnityEngine.Engine.loadedScenes.Contains(name); }
    }

    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { UnityEngine.Engine.QueueLoad(sceneName, mode); }
        public static Scene GetActiveScene() { return new Scene(UnityEngine.Engine.activeScene); }
        public static Scene GetSceneByName(string name) { return new Scene(UnityEngine.Engine.loadedScenes.Contains(name) ? name : null); }

        internal static void OnLoaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
