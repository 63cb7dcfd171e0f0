// Stand-in for Anti-Cheat Toolkit's ActDetectorBase, the base of the detectors.
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    /// <summary>Base of the detectors.</summary>
    public abstract class ActDetectorBase : MonoBehaviour
    {
    }
}
