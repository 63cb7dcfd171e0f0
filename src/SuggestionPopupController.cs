/*
 * Popup that shows a suggestion from SuggestionSystemManager: a title, a body text and, depending
 * on the suggestion's ShowCard value, a zombie card or an equipment card built from the manager's
 * stored card info. SetPopup must be called first, since it stores the menu controller, the next
 * menu state and the current suggestion that both buttons read. Declining, by button or Escape,
 * clears the store entry conditions and moves to the next state. Accepting first writes the store
 * tab and screen into MenuConfigObj through SetLabScreen and then moves to that state. Both paths
 * hide the cards, send an analytics event and close the popup.
 */
using UnityEngine;
using System;

public class SuggestionPopupController : RG.POPUP.PopUp
{
    public UILabel m_bodyText;
    public UILabel m_titleText;
    
    /// <summary>
    /// Menu state entered when either button is pressed; only SetPopup sets it.
    /// </summary>
    private SecureData.eMenuStates m_nextState;
    private SuggestionInfo m_CurrentSuggInfo;
    private MainMenuUIController m_uiController;
    /// <summary>
    /// Looked up through the GameManager singleton on each access instead of being cached.
    /// </summary>
    private SuggestionSystemManager SuggSysMgr
    {
        get
        {
            return SecureData.GameManager.Instance.SuggSysMgr;
        }
    }
    //---------------------------------------------------------------------------
    // these are popups that will have no container, need to be added on scene
    // temporarily
    //---------------------------------------------------------------------------
    [SerializeField]
    // ZombieCard
    private LabZombieItemStructure m_ZombieCard;
    [SerializeField]
    // EquipmentCard
    private LabEquipmentItemStructure m_EquipmentCard;

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();

        // Releasing Escape is handled exactly like pressing No Thanks.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("BACK KEY PRESSED");
            OnNoThanksClicked();
        }
    }

    /// <summary>
    /// Must run before either button handler, which dereference m_uiController and use m_nextState;
    /// the card builders also reach LabManagerController through this controller.
    /// </summary>
    public void SetPopup(MainMenuUIController a_controller, SuggestionInfo _SuggInfo, SecureData.eMenuStates a_nextState )
    {
        m_bodyText.text = _SuggInfo.TxtSuggMsg;
        m_titleText.text = _SuggInfo.TxtSuggTitle;
        m_uiController = a_controller;
        m_nextState = a_nextState;
        m_CurrentSuggInfo = _SuggInfo;
        ShowRelavantCardOnPopUp(_SuggInfo);
    }

    private void ShowRelavantCardOnPopUp(SuggestionInfo _suggInfo)
    {
        // EQUIPPED_ARMOR_CARD, EQUIPPED_WEAPON_CARD and NO_CARD show no card. The owned-other and
        // three new-zombie cases all show NewZombieCardInfo, while SetLabScreen resolves
        // OWNED_OTHER_ZOMBIE_CARD through OwnedOtherZombieCardInfo instead.
        switch(_suggInfo.ShowCard)
        {
            case eShowCard.EQUIPPED_ARMOR_CARD:
                break;
            case eShowCard.NEW_ARMOR_CARD:
                ShowEquipmentCard(SuggSysMgr.NewArmorCardInfo, eStoreTab.Armors);
                break;
            case eShowCard.EQUIPPED_WEAPON_CARD:
                break;
            case eShowCard.NEW_WEAPON_CARD:
                ShowEquipmentCard(SuggSysMgr.NewWeaponCardInfo, eStoreTab.Weapons);
                break;
            case eShowCard.EQUIPPED_ZOMBIE_CARD:
                ShowZombieCard(SuggSysMgr.EquippedZombieCardInfo);
                break;
            case eShowCard.OWNED_OTHER_ZOMBIE_CARD:
            case eShowCard.NEW_BRUTE_CARD:
            case eShowCard.NEW_MAULER_CARD:
            case eShowCard.NEW_STALKER_CARD:
                ShowZombieCard(SuggSysMgr.NewZombieCardInfo);
                break;
            case eShowCard.NO_CARD :
                break;
        }
    }
    //---------------------------------------------------------------------------
    // Show zombie card at popup
    //---------------------------------------------------------------------------
    private void ShowZombieCard(SecureData.Zombie _zombie)
    {
        m_ZombieCard.gameObject.SetActive(true);

        // The zombie passed in only supplies its key; the card's stats, level, name and cost are
        // read from the player's config found by that key, not from _zombie.
        PlayerZombieConfig l_zombieConfig = SuggSysMgr.PlayerProf.ZombieConfigMgr.GetZombieConfigByKey(_zombie.Key);
        eStoreItemState l_itemState = SetZombieState(l_zombieConfig,null);

        m_ZombieCard.Key = l_zombieConfig.MyZombie.Key;
        m_ZombieCard.Config = l_zombieConfig;
        m_ZombieCard.SetItem(l_itemState);

        m_ZombieCard.SetBgGlowColor(m_uiController.LabManagerController,l_itemState);

        m_ZombieCard.SetInfoBgColor = m_uiController.LabManagerController.ZombieLevelBgUnEquippedColor;
        m_ZombieCard.Name = I2.Loc.ScriptLocalization.Get(l_zombieConfig.MyZombie.Name).ToUpper();
        m_ZombieCard.Icon = StringIdentifier.GetZombieTexturePath(l_zombieConfig);
       
        // Each bar gets the menu-wide maximum, the current value and the upgrade ceiling; the last
        // two arguments are passed as zero here.
        m_ZombieCard.HealthBar.SetProgressBar(SecureData.GameManager.Instance.MenuConfigObj.MaxHealthProgressBarValue,
                                            l_zombieConfig.MyZombie.Health,
                                            l_zombieConfig.MyZombie.MaxHealthUpgradeValue, 0, 0);
        m_ZombieCard.DamageBar.SetProgressBar(SecureData.GameManager.Instance.MenuConfigObj.MaxDamageProgressBarValue,
                                            l_zombieConfig.MyZombie.Damage,
                                            l_zombieConfig.MyZombie.MaxDamageUpgradeValue, 0, 0);
        // Value increase for AlL SP;
        m_ZombieCard.SpecialBar.SetProgressBar(SecureData.GameManager.Instance.MenuConfigObj.MaxSPProgressBarValue,
                                        l_zombieConfig.MyZombie.GetCurrentValueForAllSP(),
                                        l_zombieConfig.MyZombie.GetMaxValueForAllSpecials(), 0, 0);
        
        m_ZombieCard.ZombieLevel = l_zombieConfig.MyZombie.GetZombieLevel().ToString();
        
        m_ZombieCard.MeleePackKey = null;
        m_ZombieCard.SetMeleePaackActive = false;
        
        // Set Default Border
        m_ZombieCard.BorderColor = new Color(255,255,255,255);
        
        // Only locked and unpurchased cards get a price. A locked card also shows the required
        // wrangler level with its DirectCost, and an unpurchased one shows its Cost.
        switch(l_itemState)
        {
            case eStoreItemState.Locked :
                m_ZombieCard.UnlockMessage = l_zombieConfig.MyZombie.ReqWranglerLevel.ToString();
                m_ZombieCard.SetCostOnCard(m_uiController.LabManagerController, l_zombieConfig.MyZombie.DirectCost);
                break;
            case eStoreItemState.NonPurchased:
                m_ZombieCard.SetCostOnCard(m_uiController.LabManagerController, l_zombieConfig.MyZombie.Cost);
                break;
        }

        // Set offer
        CheckAndSetZombieOffer(m_ZombieCard,l_zombieConfig.MyZombie);
    }
    /// <summary>
    /// Yields only Locked or NonPurchased: a locked zombie is Locked, and any other zombie,
    /// purchased or not, falls back to the NonPurchased default.
    /// </summary>
    private eStoreItemState SetZombieState(AbstractZombieConfig a_config,string a_meleePackKey = null)
    {
        eStoreItemState l_itemState = eStoreItemState.NonPurchased;

        if (a_config.MyZombie.IsLocked)
        {
            l_itemState = eStoreItemState.Locked;
        }
        else if (!a_config.MyZombie.IsPurchased)
        {
            l_itemState = eStoreItemState.NonPurchased;
        }

        return l_itemState;
    }
    private void CheckAndSetZombieOffer(LabItemStructure _structure, SecureData.Zombie _zombie)
    {
        // A discount badge appears only on a zombie that is unlocked, not yet bought and has a
        // positive OfferPercent; for OfferPercent 25 the badge reads 25%.
        if (!_zombie.IsPurchased && !_zombie.IsLocked && _zombie.OfferPercent > 0)
        {
            _structure.OfferText = _zombie.OfferPercent + "%";
            _structure.SetOfferOnCard(m_uiController.LabManagerController.OfferColor);
        }
    }
    //---------------------------------------------------------------------------
    // Show equipment cards
    //---------------------------------------------------------------------------
    private void ShowEquipmentCard(Equipment a_equipment, eStoreTab a_storeTab)
    {
        m_EquipmentCard.gameObject.SetActive(true);

        // Computed first because SetItem, the glow color and the cost or battle-use switch below
        // all depend on it.
        eStoreItemState l_itemState = SetEquipmentState(a_equipment, a_storeTab);

        // Key
        m_EquipmentCard.Key = a_equipment.Key;
        m_EquipmentCard.Equipment = a_equipment;
        m_EquipmentCard.CardType = a_storeTab;
        m_EquipmentCard.SetItem(l_itemState);

        m_EquipmentCard.SetBgGlowColor(m_uiController.LabManagerController,l_itemState);
        
        m_EquipmentCard.Icon = m_uiController.LabManagerController.LabManager.GetSelectedEquipmentTexture(a_equipment, a_storeTab);
        m_EquipmentCard.Name = I2.Loc.ScriptLocalization.Get(a_equipment.Name).ToUpper();
        // Set level;
        m_EquipmentCard.LVL = I2.Loc.ScriptLocalization.Get("KEY_LVL").ToUpper()
                                                    + " " + (a_equipment.CurrentUpgrade.LevelIndex + 1);

        // only the weapon card
        if (a_storeTab == eStoreTab.Weapons)
        {
            m_EquipmentCard.SetZombieName(null);
            m_EquipmentCard.GetUpgradeBar(0).SetProgressBar(SecureData.GameManager.Instance.MenuConfigObj.MaxValueForWeaponDamageBar,
                                                                a_equipment.TotalValue, 
                                                                a_equipment.MaxUpgradeValue, a_equipment.NextUpgradeValue, 0);                    
            m_EquipmentCard.GetUpgradeBar(0).SetBarLabel = I2.Loc.ScriptLocalization.Get("KEY_DAMAGE");
        }
        else//armour
        {
            // Zombie name
            // set the name of the zombie data given;
            m_EquipmentCard.SetZombieName(m_uiController.LabManagerController.LabManager.GetZombieConfig(a_equipment.ZombieKey).MyZombie);
            m_EquipmentCard.GetUpgradeBar(0).SetProgressBar(SecureData.GameManager.Instance.MenuConfigObj.MaxValueForArmorProgressBar,
                                                                a_equipment.TotalValue, 
                                                                a_equipment.MaxUpgradeValue, a_equipment.NextUpgradeValue, 0);
            m_EquipmentCard.GetUpgradeBar(0).SetBarLabel = I2.Loc.ScriptLocalization.Get("KEY_PROTECTION");
        }
        // Items Attributes...
        switch (l_itemState)
        {
            case eStoreItemState.Locked:
                m_EquipmentCard.UnlockMessage = a_equipment.WranglerLevelReq.ToString();
                m_EquipmentCard.SetCostOnCard(m_uiController.LabManagerController, a_equipment.DirectCost);
                break;
            case eStoreItemState.NonPurchased:
                m_EquipmentCard.SetCostOnCard(m_uiController.LabManagerController, a_equipment.Cost);
                break;
            case eStoreItemState.OwnedCompatible:
                m_EquipmentCard.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,
                                                                                a_equipment.BattleSlots);
                break;
            case eStoreItemState.Equiped:
                m_EquipmentCard.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,
                                                                                a_equipment.BattleSlots);
                break;
            case eStoreItemState.OwnedNonCompatible:
                m_EquipmentCard.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,
                                                                                a_equipment.BattleSlots);
                break;
        }
        // Set offer
        CheckAndSetEquipmentOffer(m_EquipmentCard, a_equipment);
    }
    /// <summary>
    /// Checks run in order and locked wins over everything. A purchased item is Equiped when its
    /// key equals the equipped zombie's selected equipment for this tab. Otherwise it is
    /// OwnedCompatible or OwnedNonCompatible by the lab manager's compatibility test, and anything
    /// else ends as NonPurchased.
    /// </summary>
    private eStoreItemState SetEquipmentState(Equipment a_equipment, eStoreTab a_storeTab)
    {
        eStoreItemState l_itemState = eStoreItemState.NonPurchased;

        if (a_equipment.IsLocked)
        {
            l_itemState = eStoreItemState.Locked;
        }
        else if (a_equipment.IsPurchased)
        {
            if (m_uiController.LabManagerController.LabManager.GetEquippedZombiesSelectedEquippment(a_storeTab) == a_equipment.Key)
            {
                l_itemState = eStoreItemState.Equiped;
            }
            else if (m_uiController.LabManagerController.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie(a_equipment.Key, a_storeTab))
            {
                l_itemState = eStoreItemState.OwnedCompatible;
            }
            else
            {
                l_itemState = eStoreItemState.OwnedNonCompatible;
            }
        }
        else if (!a_equipment.IsPurchased)
        {
            l_itemState = eStoreItemState.NonPurchased;
        }

        return l_itemState;
    }
    private void CheckAndSetEquipmentOffer(LabEquipmentItemStructure a_EquipmentCard, Equipment a_equipment)
    {
        // Same rule as the zombie offer: unlocked, not bought and OfferPercent above zero.
        if (!a_equipment.IsPurchased && !a_equipment.IsLocked &&
            a_equipment.OfferPercent > 0)
        {
            a_EquipmentCard.OfferText = a_equipment.OfferPercent + "%";
            a_EquipmentCard.SetOfferOnCard(m_uiController.LabManagerController.OfferColor);
        }
    }
    //---------------------------------------------------------------------------
    // Send User to Particular screen
    //---------------------------------------------------------------------------
    private void SetLabScreen(SuggestionInfo _suggInfo)
    {
        // Writes store entry settings into MenuConfigObj. The MAULER and STALKER cases set the tab
        // on LabManager directly instead of through SelectTabInStore, and NONE_SPECIFIC leaves
        // everything untouched.
        switch(_suggInfo.TakeToStore)
        {
            case eTakeToStore.ARMOR_DETAIL_STORE :
                SuggSysMgr.GameMgr.MenuConfigObj.SelectTabInStore = eStoreTab.Armors;
                SuggSysMgr.GameMgr.MenuConfigObj.m_selectedEquipment = SuggSysMgr.NewArmorCardInfo;
                SuggSysMgr.GameMgr.MenuConfigObj.m_equipmentState = LabEquipmentController.eEquipmentStates.StatsScreen;
                break;

            case eTakeToStore.EQUIPPED_ZOMBIETYPE_WEAPON_STORE:
                SuggSysMgr.GameMgr.MenuConfigObj.SelectTabInStore = eStoreTab.Weapons;
                SuggSysMgr.GameMgr.MenuConfigObj.m_equipmentState = LabEquipmentController.eEquipmentStates.SelectionScreen;
                break;

            case eTakeToStore.ZOMBIE_DETAIL_STORE :
                // If ShowCard matches none of these branches, m_selectedZombieConfig keeps its
                // previous value, but the zombie tab and stats screen are still set.
                if (_suggInfo.ShowCard == eShowCard.EQUIPPED_ZOMBIE_CARD)
                {
                    SuggSysMgr.GameMgr.MenuConfigObj.m_selectedZombieConfig = SuggSysMgr.PlayerProf.ZombieConfigMgr.GetZombieConfigByKey(SuggSysMgr.EquippedZombieCardInfo.Key);
                }
                else if (_suggInfo.ShowCard == eShowCard.OWNED_OTHER_ZOMBIE_CARD)
                {
                    SuggSysMgr.GameMgr.MenuConfigObj.m_selectedZombieConfig = SuggSysMgr.PlayerProf.ZombieConfigMgr.GetZombieConfigByKey(SuggSysMgr.OwnedOtherZombieCardInfo.Key);
                }
                else if (_suggInfo.ShowCard == eShowCard.NEW_STALKER_CARD || _suggInfo.ShowCard == eShowCard.NEW_MAULER_CARD
                        || _suggInfo.ShowCard == eShowCard.NEW_BRUTE_CARD)
                {
                    SuggSysMgr.GameMgr.MenuConfigObj.m_selectedZombieConfig = SuggSysMgr.PlayerProf.ZombieConfigMgr.GetZombieConfigByKey(SuggSysMgr.NewZombieCardInfo.Key);
                }
                SuggSysMgr.GameMgr.MenuConfigObj.SelectTabInStore = eStoreTab.Zombies;
                SuggSysMgr.GameMgr.MenuConfigObj.m_zombieLabState = LabZombieScreenController.eZombieLabStates.StatsScreen;
                break;
            case eTakeToStore.BRUTE_STORE :
                SuggSysMgr.GameMgr.MenuConfigObj.ZombieTypeToBeSelectedInStore = SecureData.eZombieType.BRUTE;
                SuggSysMgr.GameMgr.MenuConfigObj.SelectTabInStore = eStoreTab.Zombies;
                SuggSysMgr.GameMgr.MenuConfigObj.m_zombieLabState = LabZombieScreenController.eZombieLabStates.SelectionScreen;
                break;
            case eTakeToStore.MAULER_STORE :
                SuggSysMgr.GameMgr.MenuConfigObj.ZombieTypeToBeSelectedInStore = SecureData.eZombieType.MAULER;
                m_uiController.LabManagerController.LabManager.SelectedTab = eStoreTab.Zombies;
                SuggSysMgr.GameMgr.MenuConfigObj.m_zombieLabState = LabZombieScreenController.eZombieLabStates.SelectionScreen;
                break;
            case eTakeToStore.STALKER_STORE :
                SuggSysMgr.GameMgr.MenuConfigObj.ZombieTypeToBeSelectedInStore = SecureData.eZombieType.STALKER;
                m_uiController.LabManagerController.LabManager.SelectedTab = eStoreTab.Zombies;
                SuggSysMgr.GameMgr.MenuConfigObj.m_zombieLabState = LabZombieScreenController.eZombieLabStates.SelectionScreen;
                break;
            case eTakeToStore.NONE_SPECIFIC :
                // NOthing to be changed 
                break;
        }
    }

    public void OnNoThanksClicked()
    {
        // Clears any store entry settings before the state change runs.
        SecureData.GameManager.Instance.MenuConfigObj.ResetStoreEntryConditions();
        this.m_uiController.MenuManager.StateMachine.ChangeState((int)m_nextState);
        // Only this handler clears the suggestion; OnTakeMeThereClicked keeps it.
        m_CurrentSuggInfo = null;
        m_ZombieCard.gameObject.SetActive(false);
        m_EquipmentCard.gameObject.SetActive(false);
        // Analytics report
        AnalyticsEventHandler.SuggestionSystemEvent(false);
        Close();
    }

    public void OnTakeMeThereClicked()
    {
        // SetLabScreen writes the store entry fields before the state changes, so the lab sees
        // them while it is entered.
        // m_CurrentSuggInfo can be null after a decline; in that case only the state change
        // happens. Analytics gets true here and false on decline.
        if (m_CurrentSuggInfo != null)
        {
            SetLabScreen(m_CurrentSuggInfo);
        }
        this.m_uiController.MenuManager.StateMachine.ChangeState((int)m_nextState);
        // Both cards are hidden whichever was shown, since SetPopup may have activated either one
        // or neither.
        m_ZombieCard.gameObject.SetActive(false);
        m_EquipmentCard.gameObject.SetActive(false);
        // Analytics report
        AnalyticsEventHandler.SuggestionSystemEvent(true);
        Close();
    }

}//end class
