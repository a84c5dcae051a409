// Stands in for UnityEngine.Object: null-equality of destroyed objects, Instantiate, Destroy, DontDestroyOnLoad.
using System;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

        internal Object ShallowCopy()
        {
            var o = (Object)MemberwiseClone();
            o.instanceId = ++nextId;
            return o;
        }

        // A destroyed object, or a component never attached to a GameObject (made with `new`), is "null" as in Unity.
        internal virtual bool IsAlive { get { return !destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.IsAlive; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return instanceId; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }

        // Deferred to the end of the frame.
        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.DeferDestroy(obj); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyNow(true);
            else if (obj is Component c) c.DestroyNow(true);
            else obj.destroyed = true;
        }

        // LoadLevel keeps the roots so marked (with all they hold).
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.dontDestroy = true;
        }
    }
}
