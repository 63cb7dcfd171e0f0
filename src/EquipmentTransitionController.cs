using UnityEngine;

/// <summary>
/// Plays the transition that brings the equipment stats screen in.
/// </summary>
public class EquipmentTransitionController : MonoBehaviour
{
    /// <summary>
    /// The stats screen's enter tweens.
    /// </summary>
    [SerializeField]
    private UIPlayTween m_statsTransition;

    /// <summary>
    /// Plays the stats screen's tweens forward from their start, each time the screen opens.
    /// </summary>
    public void InitialiseTransition(LabEquipmentStatsScreenController a_labStatsScreenController)
    {
        m_statsTransition.tweenTarget = a_labStatsScreenController.gameObject;
        m_statsTransition.resetOnPlay = true;
        m_statsTransition.Play(true);
    }
}
