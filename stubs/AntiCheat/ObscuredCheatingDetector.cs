// Stand-in for Anti-Cheat Toolkit's ObscuredCheatingDetector: it keeps the callback and detects nothing.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    /// <summary>Watches obscured values for tampering.</summary>
    public class ObscuredCheatingDetector : ActDetectorBase
    {
        private static Action m_onDetected;

        /// <summary>Keeps the callback; nothing is ever detected.</summary>
        public static void StartDetection(Action callback)
        {
            m_onDetected = callback;
        }
    }
}
