// Stands in for Unity's Mecanim Animator: bool parameters, layers and a state machine read from the prefab.
//
// For the CORE helper: the frame loop calls `animator.Step(Time.deltaTime)` on every Animator returned by
// Engine.SceneComponents<Animator>(), once a frame, right after Update. Step skips disabled animators itself.
// The controller is read through IPrefabContent.Read (child <Layer> elements of <Animator>) and handed to
// clones through ICloneHook.OnCloned.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace UnityEngine
{
    /// <summary>
    /// Runs a small state machine of bool-driven transitions, advanced by Step, with a controller
    /// read from the prefab and shared with clones. Trigger, float and int parameters, blend trees
    /// and curves are absent, and nothing is sampled or posed.
    /// </summary>
    public enum AnimatorCullingMode { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public struct AnimatorStateInfo
    {
        internal string layerName, stateName;
        internal float time, stateLength;

        public float normalizedTime { get { return stateLength > 0f ? time / stateLength : 0f; } }
        public float length { get { return stateLength; } }

        public bool IsName(string name)
        {
            return stateName != null && name == layerName + "." + stateName;
        }
    }

    public class Animator : Behaviour, IPrefabContent, ICloneHook
    {
        // The controller definition, shared by reference between an animator and its clones.
        sealed class Controller
        {
            public readonly List<LayerDef> layers = new List<LayerDef>();
        }

        sealed class LayerDef
        {
            public string name;
            public float weight;
            public readonly List<StateDef> states = new List<StateDef>();
            public readonly List<TransitionDef> transitions = new List<TransitionDef>();
        }

        sealed class StateDef
        {
            public string name;
            public float length;     // the loop="" attribute of the format is not needed: time runs on either way
        }

        sealed class TransitionDef
        {
            public int from = -1, to;          // from -1: Any State
            public float exit = -1f;           // normalized exit time, -1: none
            public float duration;             // blend seconds: the state left stays the current one meanwhile
            public readonly List<KeyValuePair<string, bool>> conditions = new List<KeyValuePair<string, bool>>();
        }

        public bool applyRootMotion;
        public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;

        Controller m_Controller;
        int[] m_State = new int[0];
        float[] m_Time = new float[0];
        float[] m_Weight = new float[0];
        float[] m_Blend = new float[0];
        int[] m_Next = new int[0];
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        float m_Speed = 1f;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public int layerCount { get { return m_Controller == null ? 0 : m_Controller.layers.Count; } }

        // Recorder members: kept as plain values.
        public float playbackTime { get; set; }
        /// <summary>
        /// The recorder methods do nothing here, unlike Unity, which records and replays frames.
        /// </summary>
        public void StartRecording(int frameCount) { }
        public void StopRecording() { }
        public void StartPlayback() { }
        public void StopPlayback() { }

        /// <summary>
        /// Any name is stored silently, whereas Unity warns that a parameter which does not exist
        /// is set.
        /// </summary>
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        /// <summary>
        /// An unknown name gives false without the warning Unity logs.
        /// </summary>
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }

        public string GetLayerName(int layer) { return Layer(layer) != null ? Layer(layer).name : ""; }
        public void SetLayerWeight(int layer, float weight) { if (layer >= 0 && layer < m_Weight.Length) m_Weight[layer] = weight; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            LayerDef l = Layer(layer);
            if (l == null || l.states.Count == 0) return new AnimatorStateInfo();
            StateDef s = l.states[m_State[layer]];
            return new AnimatorStateInfo { layerName = l.name, stateName = s.name, time = m_Time[layer], stateLength = s.length };
        }

        LayerDef Layer(int layer) { return m_Controller != null && layer >= 0 && layer < m_Controller.layers.Count ? m_Controller.layers[layer] : null; }

        static int FindState(LayerDef l, string name) { return l.states.FindIndex(s => s.name == name); }

        void Init(Controller c)
        {
            m_Controller = c;
            int n = layerCount;
            m_State = new int[n];
            m_Time = new float[n];
            m_Weight = new float[n];
            m_Blend = new float[n];
            m_Next = new int[n];
            for (int i = 0; i < n; i++) m_Weight[i] = c.layers[i].weight;
        }

        // One frame: advance every layer's state time, then take at most one transition per layer
        // (Any State transitions first, then the current state's, in the order written); a transition
        // with a duration changes the current state when its blend ends, taking none meanwhile.
        internal void Step(float dt)
        {
            if (!enabled || m_Controller == null) return;
            for (int i = 0; i < m_Controller.layers.Count; i++)
            {
                LayerDef l = m_Controller.layers[i];
                if (l.states.Count == 0) continue;
                m_Time[i] += dt * m_Speed;
                if (m_Blend[i] > 0f)
                {
                    if ((m_Blend[i] -= dt * m_Speed) <= 0f) { m_State[i] = m_Next[i]; m_Time[i] = 0f; }
                    continue;
                }
                TransitionDef fire = null;
                foreach (TransitionDef t in l.transitions)
                    if (t.from == -1 && t.to != m_State[i] && Holds(t, l, i)) { fire = t; break; }
                if (fire == null)
                    foreach (TransitionDef t in l.transitions)
                        if (t.from == m_State[i] && Holds(t, l, i)) { fire = t; break; }
                if (fire != null && fire.duration > 0f) { m_Next[i] = fire.to; m_Blend[i] = fire.duration; }
                else if (fire != null) { m_State[i] = fire.to; m_Time[i] = 0f; }
            }
        }

        bool Holds(TransitionDef t, LayerDef l, int layer)
        {
            if (t.exit >= 0f)
            {
                float len = l.states[m_State[layer]].length;
                if ((len > 0f ? m_Time[layer] / len : 1f) < t.exit) return false;
            }
            foreach (KeyValuePair<string, bool> c in t.conditions)
                if (GetBool(c.Key) != c.Value) return false;
            return true;
        }

        void IPrefabContent.Read(XmlElement element)
        {
            Controller c = new Controller();
            foreach (XmlNode ln in element.ChildNodes)
            {
                XmlElement le = ln as XmlElement;
                if (le == null || le.Name != "Layer") continue;
                LayerDef l = new LayerDef { name = le.GetAttribute("name"), weight = Num(le, "weight", c.layers.Count == 0 ? 1f : 0f) };
                foreach (XmlNode sn in le.ChildNodes)
                {
                    XmlElement se = sn as XmlElement;
                    if (se != null && se.Name == "State")
                        l.states.Add(new StateDef { name = se.GetAttribute("name"), length = Num(se, "length", 1f)});
                }
                foreach (XmlNode tn in le.ChildNodes)
                {
                    XmlElement te = tn as XmlElement;
                    if (te == null || te.Name != "Transition") continue;
                    string from = te.GetAttribute("from");
                    TransitionDef t = new TransitionDef
                    {
                        from = from == "Any" ? -1 : FindState(l, from),
                        to = FindState(l, te.GetAttribute("to")),
                        exit = Num(te, "exit", -1f),
                        duration = Num(te, "duration", 0f)
                    };
                    if ((t.from < 0 && from != "Any") || t.to < 0)
                        throw new XmlException("Animator transition names an unknown state: " + te.OuterXml);
                    foreach (string cond in te.GetAttribute("if").Split(','))
                    {
                        string s = cond.Trim();
                        if (s.Length == 0) continue;
                        bool neg = s[0] == '!';
                        t.conditions.Add(new KeyValuePair<string, bool>(neg ? s.Substring(1) : s, !neg));
                    }
                    l.transitions.Add(t);
                }
                c.layers.Add(l);
            }
            Init(c);
        }

        static float Num(XmlElement e, string attr, float fallback)
        {
            string s = e.GetAttribute(attr);
            return s.Length == 0 ? fallback : float.Parse(s, CultureInfo.InvariantCulture);
        }

        void ICloneHook.OnCloned(Component source)
        {
            Animator a = (Animator)source;
            if (a.m_Controller != null) Init(a.m_Controller);
        }
    }
}
