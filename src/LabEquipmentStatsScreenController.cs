using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// The stats screen of the weapon or armor selected in the lab (LabManager.SelectedEquipment): its
/// icon, name, level, stat bar, durability bar with its refill panel, and the buttons to buy it,
/// equip or unequip it and buy or rush its next upgrade.
/// </summary>
public class LabEquipmentStatsScreenController : EquipmentScreenToggleController
{
    #region Inspector
    [SerializeField]
    private UITexture m_icon;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private LabEquipmentUpgradeStructure m_statBar;
    [SerializeField]
    private LabEquipmentBattleUseUpgradeController m_durability;
    [SerializeField]
    private GameObject m_buyRoot;
    [SerializeField]
    private UILabel m_softCostLabel;
    [SerializeField]
    private UILabel m_hardCostLabel;
    [SerializeField]
    private UILabel m_lockMsg;
    [SerializeField]
    private GameObject m_equipBtn;
    [SerializeField]
    private UILabel m_equipBtnLabel;
    [SerializeField]
    private GameObject m_upgradeRoot;
    [SerializeField]
    private UILabel m_upgradeCostLabel;
    #endregion

    private LabManagerController m_labMgrController;
    private eStoreTab m_selectedTab;
    private eStoreItemState m_state;

    public LabManagerController LabController
    {
        get { return m_labMgrController; }
        set { m_labMgrController = value; }
    }

    private LabManager Manager
    {
        get { return m_labMgrController.LabManager; }
    }

    #region Screen

    /// <summary>
    /// Shows LabManager.SelectedEquipment, which must be set, as an item of a_selectedTab.
    /// </summary>
    public void SetScreen(eStoreTab a_selectedTab)
    {
        m_selectedTab = a_selectedTab;
        Equipment l_equipment = Manager.SelectedEquipment;
        m_state = GetState(l_equipment);

        m_icon.mainTexture = AssetBundles.LoadResource(Manager.GetSelectedEquipmentTexture(l_equipment, m_selectedTab)) as Texture;
        m_name.text = ScriptLocalization.Get(l_equipment.Name).ToUpper();
        UpdateEquipmentLevel();

        bool l_isOwned = l_equipment.IsPurchased;
        m_buyRoot.SetActive(!l_isOwned);
        m_lockMsg.gameObject.SetActive(m_state == eStoreItemState.Locked);
        if (!l_isOwned)
        {
            // A locked item is bought outright at DirectCost, as LabManager.BuyEquipment charges.
            CurrencyHolder l_cost = m_state == eStoreItemState.Locked ? l_equipment.DirectCost : l_equipment.Cost;
            m_softCostLabel.text = m_labMgrController.GetSilverCurrency(l_cost).ToString();
            m_hardCostLabel.text = m_labMgrController.GetGoldCurrency(l_cost).ToString();
            m_lockMsg.text = l_equipment.WranglerLevelReq.ToString();
        }

        m_equipBtn.SetActive(m_state == eStoreItemState.Equiped || m_state == eStoreItemState.OwnedCompatible);
        m_equipBtnLabel.text = ScriptLocalization.Get(m_state == eStoreItemState.Equiped ? StringIdentifier.KEY_UNEQUIP : StringIdentifier.KEY_EQUIP).ToUpper();

        if (l_isOwned)
        {
            l_equipment.UpgradeDeliveredCallback = OnUpgradeDelivered;
        }
        m_durability.SetPanel(m_state, this, null);
        RaiseNonPurchaseEvent(m_state);
    }

    /// <summary>
    /// Redraws the level, the stat bar, the durability and the next upgrade's price.
    /// </summary>
    public void UpdateEquipmentLevel()
    {
        Equipment l_equipment = Manager.SelectedEquipment;

        // LevelIndex starts at zero, so index 0 shows as "LVL 1".
        m_level.text = ScriptLocalization.Get(StringIdentifier.KEY_LVL).ToUpper() + " " + (l_equipment.CurrentUpgrade.LevelIndex + 1);

        if (m_selectedTab == eStoreTab.Weapons)
        {
            m_statBar.SetProgressBar(GameManager.Instance.MenuConfigObj.MaxValueForWeaponDamageBar, l_equipment.TotalValue,
                                     l_equipment.MaxUpgradeValue, l_equipment.NextUpgradeValue);
            m_statBar.SetBarLabel = ScriptLocalization.Get(StringIdentifier.KEY_DAMAGE);
        }
        else
        {
            m_statBar.SetProgressBar(GameManager.Instance.MenuConfigObj.MaxValueForArmorProgressBar, l_equipment.TotalValue,
                                     l_equipment.MaxUpgradeValue, l_equipment.NextUpgradeValue);
            m_statBar.SetBarLabel = ScriptLocalization.Get(StringIdentifier.KEY_PROTECTION);
        }

        // An upgrade is offered on an owned item whose next level the player's level unlocks.
        // Once bought and waiting for delivery, the price is the rush price.
        UpgradeBase l_next = l_equipment.NextUpgrade;
        bool l_isUpgradable = l_equipment.IsPurchased && l_next != null && !l_next.IsLocked;
        m_upgradeRoot.SetActive(l_isUpgradable);
        if (l_isUpgradable)
        {
            CurrencyHolder l_cost = l_next.IsPurchased ? Manager.GetRemainingCost(l_next) : l_next.Cost;
            m_upgradeCostLabel.text = m_labMgrController.GetSingleCostString(l_cost);
        }
    }

    /// <summary>
    /// Stops the delivery redraw and frees the icon.
    /// </summary>
    public void LeaveScreen()
    {
        if (Manager.SelectedEquipment != null)
        {
            Manager.SelectedEquipment.UpgradeDeliveredCallback = null;
            m_durability.ResetUpgradePanelOnLeaving();
        }
        m_icon.mainTexture = null;
    }

    /// <summary>
    /// Locked first; an owned item is equipped when the equipped zombie wears it, else compatible
    /// or not with that zombie.
    /// </summary>
    private eStoreItemState GetState(Equipment a_equipment)
    {
        if (a_equipment.IsLocked)
        {
            return eStoreItemState.Locked;
        }
        if (!a_equipment.IsPurchased)
        {
            return eStoreItemState.NonPurchased;
        }
        if (Manager.GetEquippedZombiesSelectedEquippment(m_selectedTab) == a_equipment.Key)
        {
            return eStoreItemState.Equiped;
        }
        if (Manager.IsSelectedEquipmentCompatibilityWithEquippedZombie(a_equipment.Key, m_selectedTab))
        {
            return eStoreItemState.OwnedCompatible;
        }
        return eStoreItemState.OwnedNonCompatible;
    }

    private void OnUpgradeDelivered(string a_key)
    {
        UpdateEquipmentLevel();
    }

    #endregion

    #region Buttons

    /// <summary>
    /// Buys the item with silver. The screen is redrawn only when the purchase succeeds.
    /// </summary>
    public void OnSoftBuyClicked()
    {
        if (Manager.BuyEquipment(eCurrencyType.CURRENCY_SILVER_COINS))
        {
            SetScreen(m_selectedTab);
        }
    }

    /// <summary>
    /// Buys the item with gold. The screen is redrawn only when the purchase succeeds.
    /// </summary>
    public void OnHardBuyClicked()
    {
        if (Manager.BuyEquipment(eCurrencyType.CURRENCY_GOLD_COINS))
        {
            SetScreen(m_selectedTab);
        }
    }

    /// <summary>
    /// Unequips the equipped item, or equips this one when it has durability left (otherwise the
    /// durability alert shows and nothing changes).
    /// </summary>
    public void OnEquipClicked()
    {
        if (m_state == eStoreItemState.Equiped)
        {
            Manager.UnEquipEquipment(m_selectedTab);
        }
        else if (Manager.CheckForEquipmentDurabilityPopup(Manager.SelectedEquipment, m_selectedTab))
        {
            Manager.EquipEquipment(m_selectedTab);
        }
        SetScreen(m_selectedTab);
    }

    /// <summary>
    /// Buys the next upgrade in its price's currency, or rushes its delivery once bought. A level
    /// the player has not reached is not bought.
    /// </summary>
    public void OnUpgradeClicked()
    {
        UpgradeBase l_next = Manager.SelectedEquipment.NextUpgrade;
        if (l_next.IsPurchased)
        {
            Manager.DeliverEquipmentUpgrade();
        }
        else if (!l_next.IsLocked)
        {
            Manager.BuyEquipmentUpgrade(m_labMgrController.CheckCurrencyType(l_next.Cost));
        }
        UpdateEquipmentLevel();
    }

    #endregion
}
