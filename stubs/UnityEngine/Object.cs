// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): names, tags, components, messages, Invoke, coroutines, Destroy, Instantiate.
// Scenes are not written, so a scene's objects are blank placeholders made on first Find.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            go.scene = Engine.DontDestroyScene;
            Engine.Register(go, false);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            GameObject copy = source.Clone(position, rotation);
            if (original is GameObject) return copy as T;
            return copy.components.FirstOrDefault(c => c.GetType() == original.GetType()) as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it sends no OnEnable or OnDisable message, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

        public void Invoke(string methodName, float time)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null || m.GetParameters().Length > 0)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            Engine.Schedule(this, time, () => m.Invoke(this, null));
        }

        /// <summary>
        /// The routine starts even on an inactive object, where Unity logs an error and does not
        /// start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            routines.Add(r);
            Engine.Step(r);
            return new Coroutine();
        }

        public void StopAllCoroutines()
        {
            foreach (var r in routines) r.stopped = true;
            routines.Clear();
        }
    }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string scene;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, Engine.SceneForNewObjects) { }

        internal GameObject(string name, string scene)
        {
            this.name = name;
            this.scene = scene;
            transform = new RectTransform();
            Attach(transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        /// <summary>
        /// No OnEnable or OnDisable message is sent when the state changes, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!value)
            {
                foreach (var mb in components.OfType<MonoBehaviour>()) mb.StopAllCoroutines();
            }
            else
            {
                foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.Awake(mb);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            var found = components.OfType<T>().FirstOrDefault();
            // A missing component is added and returned, where Unity's GetComponent returns null.
            return found ?? AddComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && active && scene != null) Engine.Awake(mb);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public void SendMessage(string methodName) { Send(methodName, false, null); }
        public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

        void Send(string methodName, bool hasValue, object value)
        {
            bool received = false;
            if (active && !destroyed)
            {
                foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                {
                    MethodInfo m = Engine.FindMethod(mb.GetType(), methodName);
                    if (m == null) continue;
                    received = true;
                    var ps = m.GetParameters();
                    object[] args = ps.Length == 0 ? null : new[] { hasValue ? value : null };
                    Engine.Call(mb, m, args);
                }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            return Engine.Find(name);
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)", Engine.SceneForNewObjects);
            copy.tag = tag;
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            var behaviours = new List<MonoBehaviour>();
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var n = (Component)System.Activator.CreateInstance(c.GetType(), true);
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    // Every instance field is copied, private and non-serialized ones included,
                    // with references shared, while Unity's Instantiate copies only serialized
                    // fields.
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                }
                copy.Attach(n);
                if (n is MonoBehaviour mb) behaviours.Add(mb);
            }
            foreach (var mb in behaviours) Engine.Awake(mb);
            return copy;
        }
    }
}
