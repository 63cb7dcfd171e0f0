// Stands in for the Unity engine: Input and KeyCode. Nothing is pressed unless a test presses it
// through the stand-in's own SetKey/SetMouseButton/SetMousePosition.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keys and mouse buttons.</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    /// <summary>Keyboard and mouse state. A key set down shows GetKeyDown during the next frame stepped; set up, GetKeyUp.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> m_held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> m_down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> m_up = new HashSet<KeyCode>();
        private static Vector3 m_mousePosition;

        /// <summary>Multi-touch setting (kept only).</summary>
        public static bool multiTouchEnabled { get; set; } = true;

        /// <summary>Mouse position in pixels.</summary>
        public static Vector3 mousePosition
        {
            get { return m_mousePosition; }
        }

        /// <summary>True while the key is held.</summary>
        public static bool GetKey(KeyCode a_key) { return m_held.Contains(a_key); }

        /// <summary>True during the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode a_key) { return m_down.Contains(a_key); }

        /// <summary>True during the frame the key went up.</summary>
        public static bool GetKeyUp(KeyCode a_key) { return m_up.Contains(a_key); }

        /// <summary>True while the mouse button is held.</summary>
        public static bool GetMouseButton(int a_button) { return GetKey(KeyCode.Mouse0 + a_button); }

        /// <summary>True during the frame the mouse button went down.</summary>
        public static bool GetMouseButtonDown(int a_button) { return GetKeyDown(KeyCode.Mouse0 + a_button); }

        /// <summary>True during the frame the mouse button went up.</summary>
        public static bool GetMouseButtonUp(int a_button) { return GetKeyUp(KeyCode.Mouse0 + a_button); }

        #region Stand-in only (tests)

        /// <summary>Stand-in only: presses (true) or releases (false) a key for the next frame stepped.</summary>
        public static void SetKey(KeyCode a_key, bool a_down)
        {
            if (a_down == m_held.Contains(a_key)) return;
            if (a_down) { m_held.Add(a_key); m_down.Add(a_key); }
            else { m_held.Remove(a_key); m_up.Add(a_key); }
        }

        /// <summary>Stand-in only: presses or releases a mouse button (0 left, 1 right, 2 middle).</summary>
        public static void SetMouseButton(int a_button, bool a_down)
        {
            SetKey(KeyCode.Mouse0 + a_button, a_down);
        }

        /// <summary>Stand-in only: moves the mouse.</summary>
        public static void SetMousePosition(Vector3 a_position)
        {
            m_mousePosition = a_position;
        }

        #endregion

        internal static void EndFrame()
        {
            m_down.Clear();
            m_up.Clear();
        }

        internal static void Reset()
        {
            m_held.Clear();
            EndFrame();
            m_mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
