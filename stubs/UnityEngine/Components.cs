// Stand-in for Unity's built-in components. Physics is not simulated (forces and constraints
// keep their values, contacts come from the host); sound, rendering and animation keep state,
// and a sound played is logged as "sound CLIP".
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;

        public static Camera main
        {
            get
            {
                var go = Engine.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// A fixed 100 pixels a world unit around the screen centre, ignoring the camera's position
        /// and projection, unlike Unity, which projects through the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * PixelsPerUnit + Screen.width / 2f, position.y * PixelsPerUnit + Screen.height / 2f, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Velocity changes at once, as for mass 1, unlike Unity, which applies forces in the next
        /// physics step and divides by the body's mass for Force and Impulse.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + Change(force, mode); }
        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + Change(torque, mode); }
        public void AddTorque(float x, float y, float z, ForceMode mode) { AddTorque(new Vector3(x, y, z), mode); }

        /// <summary>The change of velocity over one physics step for a body of mass 1.</summary>
        static Vector3 Change(Vector3 v, ForceMode mode)
        {
            return mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? v : v * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class MeshCollider : Collider { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + (clip == null ? "none" : clip.name)); }
        public void Stop() { }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        readonly System.Collections.Generic.Dictionary<string, bool> flags = new System.Collections.Generic.Dictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }
        public bool GetBool(string name) { return flags.TryGetValue(name, out var v) && v; }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}
