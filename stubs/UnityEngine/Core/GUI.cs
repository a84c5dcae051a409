// Stands in for Unity's immediate-mode GUI (GUI, GUILayout, GUIText): records what was drawn for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        static List<string> labels = new List<string>(), buttons = new List<string>();
        internal static string pressed;   // caption the host pressed (Engine.PressGuiButton), answered by the next OnGUI pass

        public static void Label(Rect position, string text) { labels.Add(text); }
        public static bool Button(Rect position, string text)
        {
            buttons.Add(text);
            if (pressed == null || pressed != text) return false;
            pressed = null;
            return true;
        }

        internal static void BeginPass() { labels = new List<string>(); buttons = new List<string>(); }
        internal static void EndPass()
        {
            Engine.GuiLabels = labels;
            Engine.GuiButtons = buttons;
            pressed = null;
        }
        internal static void Clear() { labels = new List<string>(); buttons = new List<string>(); pressed = null; }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        static readonly Rect none = new Rect(0f, 0f, 0f, 0f);

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(none, text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(none, text); }
        /// <summary>
        /// No layout happens here; GUILayout calls record their text at a zero rect.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
    }

    /// <summary>
    /// Has none of GUIText's text or font members here.
    /// </summary>
    public class GUIText : Behaviour { }
}
