using UnityEngine;

/// <summary>
/// The pre-fight screen's energy (brain power) meter. When the fight costs more energy than is
/// filled, the meter blinks until the animation is stopped.
/// </summary>
public class PrefightBattleUsestructure : BattleUseStructure
{
    [SerializeField]
    private UITweener m_lowEnergyTween;

    /// <summary>
    /// Shows a_filledSlots of a_totalSlots, then starts the blink (a_isToPlay) or stops it.
    /// </summary>
    public void PlayInsufficientEnergyAnimation(int a_filledSlots, int a_totalSlots, bool a_isToPlay)
    {
        SetBattleUseProgressMeter(a_totalSlots, a_filledSlots);
        if (a_isToPlay)
        {
            m_lowEnergyTween.ResetToBeginning();
            m_lowEnergyTween.PlayForward();
        }
        else
        {
            StopAnimation();
        }
    }

    /// <summary>
    /// Stops the blink and puts the meter back to its start look.
    /// </summary>
    public void StopAnimation()
    {
        m_lowEnergyTween.ResetToBeginning();
        m_lowEnergyTween.enabled = false;
    }
}
