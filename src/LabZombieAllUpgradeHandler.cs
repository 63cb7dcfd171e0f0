/*
 * Shows or hides an upgrade-all button on a zombie detail page and, when pressed, asks the
 * special, health and energy handlers to upgrade fully. SetPanel must run first, since it stores
 * the stats controller that IsZombieFullyUpgraded reads. The button is shown only for owned or
 * equipped zombies that are not yet maxed.
 */
using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// Controller to handle upgrade all functionality on the zombie detail pages
/// </summary>
public class LabZombieAllUpgradeHandler : MonoBehaviour
{
    /// <summary>
    /// Any of the three handlers may be left unassigned; UpgradeAll skips whichever is null.
    /// </summary>
    [SerializeField]
    private LabZombieSpecialHandler m_SpecialUpgradeHandler;

    [SerializeField]
    private LABZombieBrainPowerUpgradeController m_EnergyUpgradeHandler;

    [SerializeField]
    private LabZombieHealthUpgradeController m_HealthUpgradeHandler;

    [SerializeField]
    private UILabel m_UpgradeCost;

    [SerializeField]
    private UISprite m_UpgradeCurrency;

    private LabZombieStatsController m_statsController;

    /// <summary>
    /// Shows or hides the upgrade all button
    /// </summary>
    private void EnableUpgradeAllButton(bool a_enable)
    {
        // The cost label and currency sprite are reset to fixed values whenever the button is
        // shown or hidden.
        m_UpgradeCost.text = "0 Gold";
        m_UpgradeCurrency.spriteName = "cash_topbar_icon";
        gameObject.SetActive(a_enable);
    }

    /// <summary>
    /// Checks whether the selected zombie is fully upgraded
    /// </summary>
    private bool IsZombieFullyUpgraded()
    {
        Zombie zombieStats = m_statsController.LabController.LabManager.SelectedZombieConfigOnScreen.MyZombie;

        // Fully upgraded needs all three at once: health at its cap, the combined special values
        // at their max, and the player's battle slots at the profile maximum. Any one short keeps
        // the button visible.
        if (zombieStats.Health >=zombieStats.MaxHealthUpgradeValue 
            && zombieStats.GetCurrentValueForAllSP() >= zombieStats.GetMaxValueForAllSpecials()
            && GameManager.Instance.PlayerProfile.CurrentLevelTotalSlots >= GameManager.Instance.PlayerProfile.MaxBattleSlots)
        {
                return true;
        }
        return false;
    }

    public void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
    {
        m_statsController = a_statsController;
        // States not listed here, such as Max, leave the button's active state as it was.
        switch (a_state)
        {
            case eStoreItemState.OwnedCompatible:
            case eStoreItemState.OwnedNonCompatible:
            case eStoreItemState.Equiped:
                if (IsZombieFullyUpgraded())
                    EnableUpgradeAllButton(false);
                else
                    EnableUpgradeAllButton(true);
                break;
            case eStoreItemState.NonPurchased:
            case eStoreItemState.Locked:
                EnableUpgradeAllButton(false);
                break;
        }
    }

    /// <summary>
    /// Upgrade all functionality
    /// </summary>
    public void UpgradeAll()
    {
        if(m_SpecialUpgradeHandler != null)
            m_SpecialUpgradeHandler.UpgradeFulllSP();
        if (m_HealthUpgradeHandler != null)
            m_HealthUpgradeHandler.UpgradeFullHealth();
        if (m_EnergyUpgradeHandler != null)
            m_EnergyUpgradeHandler.UpgradeFullEnergy();
        // Hides the button after the handler calls, whatever those calls did.
        EnableUpgradeAllButton(false);
    }
}
