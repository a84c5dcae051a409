// Stands in for UnityEngine.GameObject: components, activation, tags and layers, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a component list headed by the object's Transform, registers every object not built
    /// from a template with Engine, and answers lookups by walking that list and the child
    /// transforms. Live (not destroyed, not a template, active in the hierarchy) decides when
    /// behaviours are woken or deactivated, as on activation or reparenting.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;     // part of a loaded template (Resources / AssetBundle): never ticked or found
        internal bool dontDestroy;
        internal bool active = true;
        readonly Transform trans;

        /// <summary>
        /// Any string is accepted here, whereas Unity rejects a tag that is not defined in the tag
        /// manager.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted, whereas Unity only allows layers in the range 0 to 31.
        /// </summary>
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.loadingAsset;
            trans = new Transform();
            trans.Attach(this);
            this.components.Add(trans);
            if (!isAsset) Engine.objects.Add(this);
        }

        public Transform transform { get { return trans; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
        internal bool Live { get { return !destroyed && !isAsset && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = Live;
            active = value;
            Engine.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className)
        {
            Type t = PrefabLoader.FindType(className);
            if (t == null) { Debug.LogError("AddComponent: no component class named " + className); return null; }
            return AddComponent(t);
        }
        public Component AddComponent(Type type)
        {
            if (type == null) { Debug.LogError("AddComponent asking for invalid type"); return null; }
            if (type == typeof(Transform)) return trans;
            Component c = Attach(type);
            if (c is MonoBehaviour mb && Live) Engine.Wake(mb);
            return c;
        }

        // Creates and attaches a component without running any message (prefab loading, cloning).
        internal Component Attach(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) Attach(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset) Engine.behaviours.Add(mb);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        internal Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() where T : Component { return Collect<T>(false, false).ToArray(); }
        public T GetComponentInChildren<T>() where T : Component
        {
            List<T> all = Collect<T>(true, false);
            return all.Count > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return Collect<T>(true, false).ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return Collect<T>(true, includeInactive).ToArray(); }

        internal List<T> Collect<T>(bool children, bool includeInactive) where T : Component
        {
            var list = new List<T>();
            Collect(list, children, includeInactive);
            return list;
        }
        void Collect<T>(List<T> list, bool children, bool includeInactive) where T : Component
        {
            if (children && !includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
            if (children) foreach (Transform child in trans.children) child.gameObject.Collect(list, true, includeInactive);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Unity 4 shortcuts.
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        // Active scene objects only; "a/b" matches an object b whose parent is a (a leading "/" requires a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.activeInHierarchy && Matches(go.trans, parts, parts.Length - 1, rooted)) return go;
            return null;
        }
        static bool Matches(Transform t, string[] parts, int i, bool rooted)
        {
            if (i < 0) return true;
            if (parts[i].Length == 0) return i == 0 && rooted && t == null;
            if (t == null || t.name != parts[i]) return false;
            if (i == 0) return !rooted || t.parent == null;
            return Matches(t.parent, parts, i - 1, rooted);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }

        // Runs OnDisable/OnDestroy (when `messages`), then removes the whole hierarchy.
        internal void DestroyNow(bool messages)
        {
            if (destroyed) return;
            if (messages)
            {
                if (Live) Engine.Deactivate(this);
                foreach (MonoBehaviour mb in trans.GetComponentsInChildren<MonoBehaviour>(true)) if (mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
            }
            if (destroyed) return;
            if (trans.parent != null) trans.parent.children.Remove(trans);
            MarkDestroyed();
        }
        void MarkDestroyed()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) Engine.behaviours.Remove(mb);
            }
            foreach (Transform child in trans.children) child.gameObject.MarkDestroyed();
        }
    }
}
