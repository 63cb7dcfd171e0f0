using UnityEngine;

/// <summary>
/// One stat bar of the lab (health, damage, specials, weapon damage, armor protection). Against a
/// full scale it shows three fills: the value reached, the value after the next upgrade and the
/// value the last upgrade reaches, with the value as text.
/// </summary>
public class UpgradeBarStructure : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    protected UIProgressBar m_currentBar;
    [SerializeField]
    protected UIProgressBar m_nextUpgradeBar;
    [SerializeField]
    protected UIProgressBar m_maxAchievableBar;
    [SerializeField]
    protected UILabel m_barValue;
    #endregion

    /// <summary>
    /// The fill of the value reached, 0 to 1.
    /// </summary>
    public float GetCurrentProgressBarValue
    {
        get { return m_currentBar.value; }
    }

    /// <summary>
    /// Fills the bar against a_maxValue. a_nextValue is the value after the next upgrade (0 shows
    /// none), a_bonusValue is added to the value shown, and a_extraValue is appended to the text.
    /// For example, max 200, value 50 and achievable 150 fill 0.25 and 0.75 and read "50".
    /// </summary>
    public void SetProgressBar(int a_maxValue, double a_currentValue, double a_achievableValue, double a_nextValue = 0, double a_bonusValue = 0, string a_extraValue = null)
    {
        m_currentBar.value = GetFill(a_currentValue, a_maxValue);
        m_nextUpgradeBar.value = GetFill(a_nextValue, a_maxValue);
        m_maxAchievableBar.value = GetFill(a_achievableValue, a_maxValue);
        m_barValue.text = (int)(a_currentValue + a_bonusValue) + a_extraValue;
    }

    /// <summary>
    /// A value's share of the full scale, clamped to 0..1. A scale of 0 or less gives 0.
    /// </summary>
    protected float GetFill(double a_value, int a_maxValue)
    {
        if (a_maxValue <= 0)
        {
            return 0f;
        }
        return Mathf.Clamp01((float)(a_value / a_maxValue));
    }

    #region Pre-fight
    /// <summary>The full scale behind the fills.</summary>
    [SerializeField]
    protected UISprite m_maxBarSprite;
    [SerializeField]
    protected UISprite m_maxAchievableBarSprite;
    [SerializeField]
    protected UISprite m_currentBarSprite;

    /// <summary>
    /// The pre-fight screen's colours for this bar: the full scale, the reachable fill, the reached
    /// fill and the value text.
    /// </summary>
    public void SetProgressBarColorTheme(Color a_maxBarColor, Color a_maxAchievableBarColor, Color a_currentBarColor, Color a_barValueColor)
    {
        m_maxBarSprite.color = a_maxBarColor;
        m_maxAchievableBarSprite.color = a_maxAchievableBarColor;
        m_currentBarSprite.color = a_currentBarColor;
        m_barValue.color = a_barValueColor;
    }

    /// <summary>
    /// Fills the bar as SetProgressBar does, but the value shown is raised by a_boostUp percent (the
    /// class advantage) and written in a_colorHex (NGUI colour markup), with a_extraValue after it.
    /// For example, 50 with a 20 percent boost in "[00FF00]" reads "[00FF00]60[-]".
    /// </summary>
    public void SetProgressBar_PRE_FIGHT_ONLY(int a_maxValue, int a_currentValue, int a_achievableValue, float a_nextValue, float a_bonusValue, string a_extraValue, string a_colorHex, float a_boostUp)
    {
        SetProgressBar(a_maxValue, a_currentValue, a_achievableValue, a_nextValue, a_bonusValue, a_extraValue);
        m_barValue.text = a_colorHex + (int)((a_currentValue + a_bonusValue) * (1f + a_boostUp / 100f)) + "[-]" + a_extraValue;
    }
    #endregion
}
