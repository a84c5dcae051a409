// Stands in for UnityEngine.Transform: parent chain, local/world pose, children in order, Find by path.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds local position, rotation and scale and derives world values by walking the parent
    /// chain. Reparenting moves it between the children lists and tells Engine, so activation
    /// follows the new parent.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        Vector3 localPos = Vector3.zero;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Vector3? eulerHint;     // the Euler angles last set, read back as written

        internal Transform() { }

        internal void CopyPose(Transform src) { localPos = src.localPos; localRot = src.localRot; localScl = src.localScl; eulerHint = src.eulerHint; }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; eulerHint = null; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles
        {
            get { return eulerHint ?? localRot.eulerAngles; }
            set { localRot = Quaternion.Euler(value); eulerHint = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }
        static float Wrap(float a) { a %= 360f; return a < 0f ? a + 360f : a; }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        /// <summary>
        /// Internal here, whereas Unity exposes lossyScale publicly.
        /// </summary>
        internal Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
            return parentT == null ? q : parentT.TransformPoint(q);
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = parentT == null ? p : parentT.InverseTransformPoint(p);
            q = Quaternion.Inverse(localRot) * (q - localPos);
            return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        // In the object's own axes (rotation, not scale).
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        // Obsolete Unity 4 form: turns about a world axis through the object's own position; the angle is in radians.
        public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation; }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        /// <summary>
        /// Internal here, whereas Unity's SetParent is public.
        /// </summary>
        internal void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            for (Transform t = p; t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Vector3? hint = eulerHint;
            bool was = gameObject.Live;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                if (parentT == null || parentT.rotation == Quaternion.identity) eulerHint = hint;
                Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
                localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Engine.ActivationChanged(gameObject, was);
        }

        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return children.Count; }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list, unlike Unity,
        /// which throws UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        // Path of child names separated by '/'; inactive children are found too.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }
    }
}
