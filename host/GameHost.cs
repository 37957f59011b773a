// The start: boots the game on the stand-ins, lays out each scene as it loads, and plays the
// player's typed commands (taps, holds, buttons, drags, tilts, contacts, purchases, time).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

namespace LostDOOORS.Host
{
    public sealed class GameHost : IDisposable
    {
        /// <summary>
        /// Number of frames a drag is split into; each frame moves the pointer by a tenth of the
        /// total.
        /// </summary>
        const int DragSteps = 10;
        readonly TextWriter output;

        /// <summary>
        /// Every log line and host message in order, without the time stamp that OnLog adds to
        /// output.
        /// </summary>
        public List<string> Log { get; } = new List<string>();

        /// <summary>
        /// The host now subscribed to the log and scene-load events; a new host disposes it first.
        /// </summary>
        static GameHost current;

        /// <summary>A new world; the host before it stops listening.</summary>
        public GameHost(TextWriter output = null)
        {
            // Disposing the previous host removes its OnLog and its Scenes.Lay, so after
            // construction Scenes.Lay is subscribed once and each loaded scene is laid out once,
            // not once per host ever made.
            current?.Dispose();
            current = this;
            this.output = output;
            Engine.Reset();
            Application.logMessageReceived += OnLog;
            SceneManager.sceneLoaded += Scenes.Lay;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            SceneManager.sceneLoaded -= Scenes.Lay;
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            // Errors and exceptions get an "error " prefix and other log types none; output also
            // shows the game time with two decimals in the invariant culture, as in "[1.50] error
            // X".
            string line = (type == LogType.Error || type == LogType.Exception ? "error " : "") + condition;
            Log.Add(line);
            output?.WriteLine("[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "] " + line);
        }

        void Say(string text)
        {
            Log.Add(text);
            output?.WriteLine(text);
        }

        public string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

        public void Boot(string scene = "TitleScene") { Engine.Boot(scene, typeof(StageCommon).Assembly); }

        /// <summary>Runs commands, one a line; '#' starts a comment.</summary>
        public void Run(string commands)
        {
            // Only '\n' splits lines; a '\r' left by Windows line ends is dropped by the word
            // split in Execute.
            foreach (var line in commands.Split('\n')) Execute(line);
        }

        public void Execute(string line)
        {
            // Everything from the first '#' on is dropped, so "click door # opens" runs as "click
            // door", and a line holding only a comment does nothing and is not echoed.
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            var words = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // The echo rejoins the words with single spaces, so extra whitespace in the input does
            // not show.
            output?.WriteLine("> " + string.Join(" ", words));
            // Called before every dispatched command, so it has happened before any handler the
            // command reaches.
            Engine.StartPending();
            try
            {
                // A missing word gives IndexOutOfRangeException ("hold door" reads w[2]) and a
                // non-number gives FormatException ("wait soon"); both become one "bad command"
                // line, while any other exception goes on to the caller.
                Dispatch(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Say("bad command: " + string.Join(" ", words));
            }
        }

        void Dispatch(string[] w)
        {
            // Command names match case-sensitively; an unknown one is reported, not thrown.
            switch (w[0])
            {
                case "click": Click(w[1]); break;
                case "hold": Hold(w[1], Number(w[2])); break;
                // Words after the method name are rejoined with single spaces into one string
                // argument, so "press Canvas Go a b" sends Go with "a b"; with no such words the
                // message is sent without an argument.
                case "press": Press(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                case "drag": Drag(w[1], Number(w[2]), Number(w[3])); break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
                case "hit": Hit(w[1], w[2]); break;
                // Product numbers are integers, so "buy 1.5" gives FormatException and is reported
                // as a bad command.
                case "buy": Buy(int.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "wait": Engine.Run(Number(w[1])); break;
                case "show": Show(w[1]); break;
                default: Say("unknown command: " + w[0]); break;
            }
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
        /// </summary>
        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        GameObject Target(string name)
        {
            // A missing object is reported here and every caller then returns, so a wrong name is
            // a message, not an exception.
            var go = GameObject.Find(name);
            if (go == null) Say(name + " is not there");
            return go;
        }

        /// <summary>A tap goes nowhere when the object has colliders and all are disabled.</summary>
        bool TakesTap(GameObject go)
        {
            var colliders = go.GetComponents<Collider>();
            // An object with no colliders still takes taps; a tap is refused only when it has
            // colliders and each one is disabled. Stage 5 lays jyamastone with a disabled
            // MeshCollider, so "click jyamastone" answers "jyamastone takes no tap" until the game
            // enables it.
            if (colliders.Length > 0 && colliders.All(c => !c.enabled))
            {
                Say(go.name + " takes no tap");
                return false;
            }
            return true;
        }

        List<T> Handlers<T>(GameObject go) where T : class
        {
            // Only enabled components are returned, in a list taken before any call, so a handler
            // added during a pass does not get that pass's event. The cast through object is
            // needed because T is only known to be a class.
            return go.GetComponents<MonoBehaviour>().OfType<T>().Where(h => ((MonoBehaviour)(object)h).enabled).ToList();
        }

        /// <summary>An object with no pointer handler gets the given one, started before its first event.</summary>
        void EnsurePointerHandler<T>(GameObject go) where T : MonoBehaviour
        {
            // Any pointer handler counts here, enabled or not: stage 5's door has a disabled
            // ClickHandler, so none is added, and since Handlers skips disabled ones, clicking the
            // door reaches nothing until that handler is enabled.
            bool any = go.GetComponents<MonoBehaviour>().Any(h => h is IPointerDownHandler || h is IPointerUpHandler || h is IPointerClickHandler);
            // The added component is started before the events, so it never gets a pointer event
            // unstarted.
            if (!any) Engine.EnsureStarted(go.AddComponent<T>());
        }

        public void Click(string name)
        {
            var go = Target(name);
            if (go == null || !TakesTap(go)) return;
            EnsurePointerHandler<ClickHandler>(go);
            var data = Pointer(go);
            // Each phase reaches every enabled handler before the next begins: all downs, then all
            // ups, then all clicks.
            foreach (var h in Handlers<IPointerDownHandler>(go)) h.OnPointerDown(data);
            foreach (var h in Handlers<IPointerUpHandler>(go)) h.OnPointerUp(data);
            foreach (var h in Handlers<IPointerClickHandler>(go)) h.OnPointerClick(data);
        }

        public void Hold(string name, float seconds)
        {
            var go = Target(name);
            if (go == null || !TakesTap(go)) return;
            EnsurePointerHandler<LongPressHandler>(go);
            var data = Pointer(go);
            // Down, then the held seconds pass as game frames, then up; unlike Click, no click
            // event is sent.
            foreach (var h in Handlers<IPointerDownHandler>(go)) h.OnPointerDown(data);
            Engine.Run(seconds);
            foreach (var h in Handlers<IPointerUpHandler>(go)) h.OnPointerUp(data);
        }

        public void Press(string name, string method, string argument)
        {
            var go = Target(name);
            if (go == null) return;
            // SendMessage skips TakesTap, so a button can be pressed on an object that refuses
            // taps.
            if (argument == null) go.SendMessage(method);
            else go.SendMessage(method, argument);
        }

        public void Drag(string name, float dx, float dy)
        {
            var go = Target(name);
            if (go == null) return;
            // As in EnsurePointerHandler, a disabled drag handler counts here; no default drag
            // handler is ever added.
            if (!go.GetComponents<MonoBehaviour>().Any(h => h is IBeginDragHandler || h is IDragHandler || h is IEndDragHandler))
            {
                Say(name + " has no drag handler");
                return;
            }
            var data = Pointer(go);
            foreach (var h in Handlers<IBeginDragHandler>(go)) h.OnBeginDrag(data);
            // The move is in screen units, split evenly: "drag x 50 -20" moves the pointer by (5,
            // -2) in each of ten frames, ending (50, -20) from the object's screen point.
            var step = new Vector2(dx / DragSteps, dy / DragSteps);
            for (int i = 0; i < DragSteps; i++)
            {
                // The position builds up from where Pointer placed it, and the frame after each
                // drag event lets the game react between steps.
                Input.mousePosition = Input.mousePosition + new Vector3(step.x, step.y, 0);
                data.position = Input.mousePosition;
                data.delta = step;
                foreach (var h in Handlers<IDragHandler>(go)) h.OnDrag(data);
                Engine.Frame();
            }
            data.delta = new Vector2(0, 0);
            foreach (var h in Handlers<IEndDragHandler>(go)) h.OnEndDrag(data);
        }

        /// <summary>The finger on the object: the mouse at its place on the screen.</summary>
        static PointerEventData Pointer(GameObject go)
        {
            // Without a camera tagged MainCamera the pointer sits at the screen origin; the world
            // position's depth is dropped.
            var camera = Camera.main;
            Vector3 screen = camera == null ? Vector3.zero : camera.WorldToScreenPoint(go.transform.position);
            Input.mousePosition = new Vector3(screen.x, screen.y, 0);
            return new PointerEventData { position = Input.mousePosition };
        }

        public void Hit(string name, string other)
        {
            var a = Target(name);
            var b = Target(other);
            if (a == null || b == null) return;
            // Both objects learn of the contact, each with the other's collider.
            Contact(a, b);
            Contact(b, a);
        }

        static void Contact(GameObject receiver, GameObject other)
        {
            // When the other object has no collider this is null, and handlers get a null
            // collider.
            var collider = other.GetComponents<Collider>().FirstOrDefault() ?? other.GetComponent<Collider>();
            foreach (var mb in receiver.GetComponents<MonoBehaviour>())
            {
                // Each component gets both the collision and the trigger message, so scripts
                // written for either kind react.
                Engine.Message(mb, "OnCollisionEnter", new Collision(collider));
                Engine.Message(mb, "OnTriggerEnter", collider);
            }
        }

        public void Buy(int product)
        {
            // The purchase result goes to the object named Canvas, which Scenes lays in every
            // scene but ManagerScene; with no Canvas there is only the not-there message.
            var listener = Target("Canvas");
            if (listener != null) Store.Buy(product, listener);
        }

        public void Show(string name)
        {
            // An active object with the name is preferred; an inactive one is shown only when no
            // active one exists.
            var go = Engine.AllObjects.FirstOrDefault(o => o.name == name && o.activeSelf) ?? Engine.AllObjects.FirstOrDefault(o => o.name == name);
            if (go == null)
            {
                Say(name + " is not there");
                return;
            }
            var t = go.transform;
            string text = name + ": " + (go.activeSelf ? "active" : "inactive") + ", position " + t.localPosition + ", rotation " + t.localEulerAngles;
            var sprite = go.GetComponents<SpriteRenderer>().FirstOrDefault();
            var image = go.GetComponents<UnityEngine.UI.Image>().FirstOrDefault();
            // A SpriteRenderer wins over an Image when an object has both; with neither, no colour
            // or sprite is shown.
            if (sprite != null) text += ", colour " + sprite.color + ", sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name);
            else if (image != null) text += ", colour " + image.color + ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
            Say(text);
        }
    }
}
