// Stands in for UnityEngine.Input and KeyCode: keys and axes are set by the host (Engine.SetKey/SetAxis).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27, A = 97, I = 105, U = 117,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(string name) { return down.Contains(ToKeyCode(name)); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        // Unity key names ("u", "escape", "joystick button 0"); KeyCode names work too.
        internal static KeyCode ToKeyCode(string name)
        {
            string n = name.Trim().ToLowerInvariant();
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
            if (n.StartsWith("joystick button ") && int.TryParse(n.Substring(16), out int b)) return KeyCode.JoystickButton0 + b;
            if (Enum.TryParse(name.Trim(), true, out KeyCode k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        // A press between two frames shows as GetKeyDown during the next frame (even if released again meanwhile).
        internal static void Set(KeyCode key, bool isDown)
        {
            if (!isDown) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }

        internal static void NextFrame()
        {
            down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
        }

        internal static void Clear() { held.Clear(); pressed.Clear(); down.Clear(); axes.Clear(); }
    }
}
