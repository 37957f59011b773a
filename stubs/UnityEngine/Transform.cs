// Stand-in for Unity's Transform and RectTransform. Scenes are not written, so there is no
// hierarchy: position is localPosition, and every object's transform is a RectTransform.
namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 euler;

        public Vector3 localPosition { get; set; }

        public Vector3 position { get { return localPosition; } set { localPosition = value; } }

        public Vector3 localEulerAngles { get { return euler; } set { euler = Normalize(value); } }

        public Quaternion localRotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public void Rotate(Vector3 eulers) { localEulerAngles = euler + eulers; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { localPosition = localPosition + localRotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public void DetachChildren() { }

        /// <summary>Angles in [0, 360), as Unity reports them.</summary>
        internal static Vector3 Normalize(Vector3 e) { return new Vector3(Angle(e.x), Angle(e.y), Angle(e.z)); }

        static float Angle(float a)
        {
            a %= 360f;
            if (a < 0) a += 360f;
            if (a >= 360f) a -= 360f;
            return a;
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }
}
