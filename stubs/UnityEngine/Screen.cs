// Stands in for the Unity engine: Screen and SleepTimeout (a 1280x720 landscape screen; SetResolution keeps the size set).
namespace UnityEngine
{
    /// <summary>The device screen: 1280x720 until SetResolution.</summary>
    public static class Screen
    {
        private static int m_width = 1280;
        private static int m_height = 720;

        /// <summary>Screen width in pixels.</summary>
        public static int width
        {
            get { return m_width; }
        }

        /// <summary>Screen height in pixels.</summary>
        public static int height
        {
            get { return m_height; }
        }

        /// <summary>Sets the render resolution (kept; nothing is drawn).</summary>
        public static void SetResolution(int a_width, int a_height, bool a_fullScreen)
        {
            m_width = a_width;
            m_height = a_height;
        }

        /// <summary>Screen sleep setting (kept only).</summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    /// <summary>Values for Screen.sleepTimeout.</summary>
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
