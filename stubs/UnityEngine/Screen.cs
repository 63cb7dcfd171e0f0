// Stands in for the Unity engine: Screen and SleepTimeout (a fixed 1280x720 landscape screen).
namespace UnityEngine
{
    /// <summary>The device screen: a fixed 1280x720.</summary>
    public static class Screen
    {
        /// <summary>Screen width in pixels.</summary>
        public static int width
        {
            get { return 1280; }
        }

        /// <summary>Screen height in pixels.</summary>
        public static int height
        {
            get { return 720; }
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
