// STAND-IN ONLY, no Unity API: what the host (the Unity player) does and Unity has no API for — device paths,
// the screen size, the frame loop (Tick), scene builders for Application.LoadLevel, input and IMGUI injection, the random seed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingLevel;
        internal static bool loadingAsset;
        internal static string dataPath = "", persistentDataPath = "", temporaryCachePath = "";

        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at, repeat;
        }

        public static bool QuitRequested { get; internal set; }
        public static string LoadedLevel { get; internal set; } = "";
        public static List<string> GuiLabels { get; internal set; } = new List<string>();
        public static List<string> GuiButtons { get; internal set; } = new List<string>();

        public static void Reset(string dataPath, string persistentDataPath, string temporaryCachePath, int seed = 1)
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyNow(false);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); scenes.Clear();
            Resources.Clear();
            Input.Clear();
            GUI.Clear();
            GuiLabels = new List<string>(); GuiButtons = new List<string>();
            pendingLevel = null; loadingAsset = false; QuitRequested = false; LoadedLevel = "";
            Engine.dataPath = dataPath; Engine.persistentDataPath = persistentDataPath; Engine.temporaryCachePath = temporaryCachePath;
            Time.time = Time.deltaTime = Time.smoothDeltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0; Time.timeScale = 1f;
            Random.seed = seed;
            Screen.w = 960; Screen.h = 640;
        }

        // The device's screen size in pixels (960×640 after Reset).
        public static void SetScreen(int width, int height) { Screen.w = width; Screen.h = height; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        internal static void RequestLevel(string name) { pendingLevel = name; }

        public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }
        public static void SetKey(string name, bool down) { Input.Set(Input.ToKeyCode(name), down); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void PressGuiButton(string caption) { GUI.pressed = caption; }

        public static List<GameObject> Roots() { return objects.FindAll(go => !go.destroyed && go.transform.parent == null); }

        // Components of T (enabled or not) on active scene objects, in creation order.
        internal static IEnumerable<T> SceneComponents<T>() where T : Component
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go.destroyed || !go.activeInHierarchy) continue;
                for (int j = 0; j < go.components.Count; j++)
                    if (go.components[j] is T t && !t.destroyed) yield return t;
            }
        }

        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Tick(); }
        public static void Tick() { Tick(Step); }

        public static void Tick(float dt)
        {
            Time.frameCount++;
            // smoothDeltaTime is just the scaled step here, while Unity smooths it over recent
            // frames, and realtimeSinceStartup grows by the unscaled step instead of wall-clock
            // time.
            Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += dt;
            Input.NextFrame();

            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !mb.gameObject.Live) continue;
                    any = mb.started = true;
                    if (Messages.Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
                }
            }
            Broadcast("Update");
            // Animators step before coroutines resume here; Unity's internal animation update runs
            // after the yield null and WaitForSeconds resumes, just before LateUpdate.
            foreach (Animator a in SceneComponents<Animator>()) a.Step(Time.deltaTime);
            RunCoroutines(false);
            RunInvokes();
            Broadcast("LateUpdate");
            GUI.BeginPass();
            // One OnGUI call per frame here; Unity calls OnGUI several times per frame, once for
            // each GUI event such as layout, repaint and input.
            Broadcast("OnGUI");
            GUI.EndPass();
            RunCoroutines(true);
            RunDestroys();
            LoadPendingLevel();
        }

        // Update, LateUpdate and OnGUI are one pass each over the behaviours in their list order.
        static int pass;

        static void Broadcast(string message)
        {
            pass++;
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.enabled && mb.enabledPass != pass && mb.gameObject.Live && Messages.Has(mb, message)) Messages.Call(mb, message);
        }

        // As in Unity, a behaviour that is enabled (or whose object is activated) joins the end of the list
        // when the next pass begins: not called in the pass that enabled it.
        static void Enabled(MonoBehaviour mb)
        {
            mb.enableCalled = true;
            mb.enabledPass = pass;
            behaviours.Remove(mb);
            behaviours.Add(mb);
        }

        // ---- life cycle ----
        internal static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (!mb.destroyed && mb.enabled && !mb.enableCalled && mb.gameObject.Live) { mb.enableCalled = true; Messages.Call(mb, "OnEnable"); }
        }

        internal static void EnableChanged(MonoBehaviour mb)
        {
            if (mb.enabled && !mb.enableCalled) { Enabled(mb); Messages.Call(mb, "OnEnable"); }
            else if (!mb.enabled && mb.enableCalled) { mb.enableCalled = false; Messages.Call(mb, "OnDisable"); }
        }

        internal static void ActivationChanged(GameObject go, bool wasLive)
        {
            if (go.Live == wasLive) return;
            if (wasLive) Deactivate(go); else Activate(go);
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed || !go.Live) continue;
                if (!mb.awoken) Wake(mb);
                else if (mb.enabled && !mb.enableCalled) { Enabled(mb); Messages.Call(mb, "OnEnable"); }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        // OnDisable on the enabled behaviours of a hierarchy leaving the scene; their coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                StopCoroutines(mb);
                if (mb.enableCalled) { mb.enableCalled = false; Messages.Call(mb, "OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { Finish(co); return; }
            co.wait = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            if (co.wait is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
        }

        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { Finish(co); continue; }
                object w = co.wait;
                bool ready = endOfFrame ? w is WaitForEndOfFrame
                    : !(w is WaitForEndOfFrame) && co.yieldFrame < Time.frameCount &&
                      (w is WaitForSeconds ? Time.time >= co.resumeAt
                       : w is Coroutine inner ? inner.done
                       : w is WWW www ? www.isDone
                       : w is AsyncOperation op ? op.isDone
                       : true);
                if (ready) Advance(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.ToArray()) if (ReferenceEquals(co.owner, owner)) Finish(co);
        }

        // ---- Invoke / InvokeRepeating (scaled time; nothing fires while timeScale is 0) ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            if (Time.timeScale == 0f) return;
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.at > Time.time) continue;
                if (inv.repeat > 0f) inv.at += inv.repeat; else invokes.Remove(inv);
                Messages.Invoke(inv.owner, inv.method, null, out bool found);
                if (!found) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        // ---- Destroy (end of frame) and LoadLevel ----
        internal static void DeferDestroy(Object obj) { destroys.Add(obj); }

        static void RunDestroys()
        {
            while (destroys.Count > 0)
            {
                Object obj = destroys[0];
                destroys.RemoveAt(0);
                Object.DestroyImmediate(obj);
            }
        }

        static void LoadPendingLevel()
        {
            if (pendingLevel == null) return;
            string name = pendingLevel;
            pendingLevel = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in Roots())
                if (!root.dontDestroy && !root.destroyed) root.DestroyNow(true);
            LoadedLevel = name;
            build();
        }
    }
}
