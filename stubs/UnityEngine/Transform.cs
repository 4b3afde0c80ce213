// A plain stand-in for the Unity engine, written for this game: the transform hierarchy, with
// world and local pose; RectTransform adds the UI's anchored position.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
                localScale = value == null ? s : Divide(s, value.lossyScale);
            }
        }

        internal void Attach(Transform newParent)
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>localRotation as degrees about Z, then X, then Y (as Quaternion.Euler takes them), each in 0 to 360.</summary>
        public Vector3 localEulerAngles
        {
            get
            {
                Vector3 f = localRotation * Vector3.forward, r = localRotation * Vector3.right, u = localRotation * Vector3.up;
                return new Vector3(Degrees(System.MathF.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(System.MathF.Atan2(f.x, f.z)), Degrees(System.MathF.Atan2(r.y, u.y)));
            }
        }

        static float Degrees(float radians) { return (radians * Mathf.Rad2Deg + 360) % 360; }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
        public Vector3 InverseTransformPoint(Vector3 point) { return Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        /// <summary>Turns about the object's own axes by Euler angles in degrees.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(direction);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Maps straight onto localPosition x and y, ignoring anchors and pivot, where Unity
            // measures the pivot's position from the anchors.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
