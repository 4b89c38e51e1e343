// Stand-in for the Unity engine: the old Input Manager, with keys and buttons the host presses
// and releases, and Unity's default axes and buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space, A, D, E, I, J, K, L, R, S, W, X,
        LeftArrow, RightArrow, UpArrow, DownArrow, LeftShift, RightShift, LeftControl, Mouse0,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>Host side: the mouse pointer in screen pixels.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Host side: a key or mouse button goes down.</summary>
        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        /// <summary>Host side: a key or mouse button comes up.</summary>
        public static void Release(KeyCode key) => held.Remove(key);

        internal static void Reset() { held.Clear(); down.Clear(); mousePosition = Vector3.zero; }
        internal static void EndFrame() => down.Clear();

        static KeyCode Named(string name) => Enum.Parse<KeyCode>(name.Replace(" ", ""), true);

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Named(name));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);

        public static float GetAxis(string axisName)
        {
            bool Any(params KeyCode[] keys) => Array.Exists(keys, GetKey);
            switch (axisName)
            {
                case "Horizontal": return (Any(KeyCode.D, KeyCode.RightArrow) ? 1 : 0) - (Any(KeyCode.A, KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical": return (Any(KeyCode.W, KeyCode.UpArrow) ? 1 : 0) - (Any(KeyCode.S, KeyCode.DownArrow) ? 1 : 0);
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        public static bool GetButtonDown(string buttonName)
        {
            switch (buttonName)
            {
                case "Jump": return GetKeyDown(KeyCode.Space);
                case "Fire1": return GetKeyDown(KeyCode.LeftControl) || GetKeyDown(KeyCode.Mouse0);
                default: throw new ArgumentException("Input Button " + buttonName + " is not setup.");
            }
        }
    }
}
