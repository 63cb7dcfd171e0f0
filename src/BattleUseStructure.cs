using UnityEngine;

/// <summary>
/// The durability (battle use) meter of a weapon, an armor or the zombie's brain power: the slots
/// filled out of the slots of the current level. Tapping the meter calls the handler it was given.
/// </summary>
public class BattleUseStructure : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private GameObject m_root;
    [SerializeField]
    private UIProgressBar m_meter;
    [SerializeField]
    private UILabel m_slotsLabel;
    #endregion

    /// <summary>
    /// Shows or hides the meter.
    /// </summary>
    public bool SetBattleUseVisibility
    {
        set { m_root.SetActive(value); }
    }

    /// <summary>
    /// Fills the meter with a_battleSlots out of a_totalSlots, for example 3 of 5 reads "3/5" at
    /// 0.6. A null a_onClick makes the meter ignore taps.
    /// </summary>
    public void SetBattleUseProgressMeter(int a_totalSlots, int a_battleSlots, UIEventListener.VoidDelegate a_onClick = null)
    {
        m_meter.value = a_totalSlots > 0 ? Mathf.Clamp01((float)a_battleSlots / a_totalSlots) : 0f;
        m_slotsLabel.text = a_battleSlots + "/" + a_totalSlots;
        UIEventListener.Get(gameObject).onClick = a_onClick;
    }
}
