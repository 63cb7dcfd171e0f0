// Stand-in for Anti-Cheat Toolkit's InjectionDetector: it keeps the callback and detects nothing.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    /// <summary>Watches for injected assemblies.</summary>
    public class InjectionDetector : ActDetectorBase
    {
        private static Action m_onDetected;

        /// <summary>Keeps the callback; nothing is ever detected.</summary>
        public static void StartDetection(Action callback)
        {
            m_onDetected = callback;
        }
    }
}
