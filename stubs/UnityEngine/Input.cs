// Stands in for the Unity engine: Input and KeyCode. Nothing is pressed unless a test presses it
// through the stand-in's own SetKey.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keys and mouse buttons.</summary>
    public enum KeyCode
    {
        Escape = 27,
        D = 100, F = 102, K = 107, L = 108, R = 114,
        F5 = 286, F6 = 287, F7 = 288, F8 = 289,
        Mouse0 = 323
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

        /// <summary>True during the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode a_key) { return m_down.Contains(a_key); }

        /// <summary>True during the frame the key went up.</summary>
        public static bool GetKeyUp(KeyCode a_key) { return m_up.Contains(a_key); }

        /// <summary>True during the frame the mouse button went down.</summary>
        public static bool GetMouseButtonDown(int a_button) { return GetKeyDown(KeyCode.Mouse0 + a_button); }

        #region Stand-in only (tests)

        /// <summary>Stand-in only: presses (true) or releases (false) a key for the next frame stepped.</summary>
        public static void SetKey(KeyCode a_key, bool a_down)
        {
            if (a_down == m_held.Contains(a_key)) return;
            if (a_down) { m_held.Add(a_key); m_down.Add(a_key); }
            else { m_held.Remove(a_key); m_up.Add(a_key); }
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
