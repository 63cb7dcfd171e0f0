// Stand-in for Anti-Cheat Toolkit's SpeedHackDetector: it keeps the callback and detects nothing.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    /// <summary>Watches the clock for speed hacks.</summary>
    public class SpeedHackDetector : ActDetectorBase
    {
        private static Action m_onDetected;

        /// <summary>Keeps the callback; nothing is ever detected.</summary>
        public static void StartDetection(Action callback, float checkInterval, byte falsePositives, int shotsTillCooldown)
        {
            m_onDetected = callback;
        }
    }
}
