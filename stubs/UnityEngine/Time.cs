// Stands in for the Unity engine: Time. Every frame lasts a fixed 1/30 s of real time.
namespace UnityEngine
{
    /// <summary>Game time: advances 1/30 s (times timeScale) per frame stepped.</summary>
    public static class Time
    {
        internal const float c_frameSeconds = 1f / 30f;

        internal static float m_time;
        internal static float m_fixedTime;
        internal static float m_unscaledTime;
        internal static bool m_inFixedUpdate;
        private static float m_timeScale = 1f;
        private static float m_fixedDeltaTime = 0.02f;

        /// <summary>Game time in seconds since the start (scaled).</summary>
        public static float time
        {
            get { return m_inFixedUpdate ? m_fixedTime : m_time; }
        }

        /// <summary>Seconds of this frame, scaled by timeScale (fixedDeltaTime inside FixedUpdate).</summary>
        public static float deltaTime
        {
            get { return m_inFixedUpdate ? m_fixedDeltaTime : c_frameSeconds * m_timeScale; }
        }

        /// <summary>Seconds of this frame, not scaled.</summary>
        public static float unscaledDeltaTime
        {
            get { return c_frameSeconds; }
        }

        /// <summary>Real seconds since the start (advances with the frames).</summary>
        public static float realtimeSinceStartup
        {
            get { return m_unscaledTime; }
        }

        /// <summary>Speed of game time (0 pauses it).</summary>
        public static float timeScale
        {
            get { return m_timeScale; }
            set { m_timeScale = value; }
        }

        /// <summary>Seconds between FixedUpdate calls.</summary>
        public static float fixedDeltaTime
        {
            get { return m_fixedDeltaTime; }
            set { m_fixedDeltaTime = value; }
        }

        internal static void Advance()
        {
            m_time += c_frameSeconds * m_timeScale;
            m_unscaledTime += c_frameSeconds;
        }

        internal static void Reset()
        {
            m_time = 0f;
            m_fixedTime = 0f;
            m_unscaledTime = 0f;
            m_inFixedUpdate = false;
            m_timeScale = 1f;
            m_fixedDeltaTime = 0.02f;
        }
    }
}
