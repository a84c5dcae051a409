// Stands in for UnityEngine.Component, Behaviour and MonoBehaviour (messages, coroutines, Invoke).
using System;
using System.Collections;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Component : Object
    {
        GameObject owner;

        internal void Attach(GameObject go) { owner = go; }
        internal override bool IsAlive { get { return !destroyed && owner != null; } }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }
        public override string name { get { return owner == null ? "" : owner.name; } set { if (owner != null) owner.name = value; } }

        /// <summary>
        /// The where T : Component constraint on these lookups means interface types cannot be
        /// requested, unlike Unity, whose generic GetComponent family takes any type argument and
        /// can find a component by an interface it implements.
        /// </summary>
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        // Unity 4 shortcuts.
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        // Runs OnDisable/OnDestroy (when `messages`) and removes the component from its object.
        internal void DestroyNow(bool messages)
        {
            if (destroyed || owner == null) return;
            if (this is Transform) { Debug.LogError("Can't destroy Transform component of '" + owner.name + "'."); return; }
            if (messages && this is MonoBehaviour mb)
            {
                if (mb.enableCalled) { mb.enableCalled = false; Messages.Call(mb, "OnDisable"); }
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
            }
            destroyed = true;
            owner.components.Remove(this);
            if (this is MonoBehaviour m) Engine.behaviours.Remove(m);
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject != null && gameObject.Live) Engine.EnableChanged(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;
        internal int enabledPass;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            object r = Messages.Invoke(this, methodName, null, out bool found);
            if (!found) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return r is IEnumerator e ? StartCoroutine(e) : null;
        }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
    }
}
