using SecureData;

/// <summary>
/// A zombie stat bar. On a zombie card it is the health, damage or specials bar; on the energy
/// popup it is the brain power bar, which follows the player's brain power and redraws itself as
/// slots refill.
/// </summary>
public class ZombieBattleUSeUpgradeController : UpgradeBarStructure
{
    private Zombie m_zombie;

    /// <summary>
    /// Binds the bar to the brain power used by a_zombie, draws it and redraws it on every refill
    /// until RemoveCallback.
    /// </summary>
    public void Initialise(Zombie a_zombie)
    {
        m_zombie = a_zombie;
        GameManager.Instance.PlayerProfile.RefillTimerCallback = OnBrainPowerRefilled;
        SetProgressBar();
    }

    /// <summary>
    /// Stops redrawing on refills.
    /// </summary>
    public void RemoveCallback()
    {
        GameManager.Instance.PlayerProfile.RefillTimerCallback = null;
    }

    /// <summary>
    /// Draws the brain power: the filled slots, the slots of the current level and those of the
    /// last level, read as filled/level total, for example "3/5".
    /// </summary>
    public void SetProgressBar()
    {
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        SetProgressBar(l_profile.MaxBattleSlots, l_profile.BrainPowerFilledSlots, l_profile.MaxBattleSlots,
                       l_profile.CurrentLevelTotalSlots, 0, "/" + l_profile.CurrentLevelTotalSlots);
    }

    private void OnBrainPowerRefilled(string a_zombieKey)
    {
        if (m_zombie != null && m_zombie.Key == a_zombieKey)
        {
            SetProgressBar();
        }
    }
}
