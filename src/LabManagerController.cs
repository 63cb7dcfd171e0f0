/*
 * Runs the lab store screen: it holds the serialized sub-controllers and colours, and sends tab
 * changes, card picks, back presses and zombie purchases to the zombie, equipment and new-state
 * controllers and to a LabStateMachine. SetState is the entry point: it resets the
 * sub-controllers, takes the tab from the menu config, enters the matching lab state and may jump
 * straight to a stats screen. Update then ticks the state machine and refreshes the top bar every
 * frame. CreateManager, CreateLabStateMachine, SetParentStateMachine and the TopBarController
 * setter must run before SetState, ChangeState or the first Update, because those paths use the
 * objects they set without null checks. A per-tab flag array records which selection screens
 * should snap their cards.
 */
using UnityEngine;
using System.Collections.Generic;
using Custom.UFE;
using SecureData;
using RG.POPUP;

public class LabManagerController : SecureData.UIManagerControllerBase
{

    # region SerialiedFeilds
    /// <summary>
    /// Serialized, but CreateManager replaces it with a new LabManager bound to this controller;
    /// SelectedTab and the selected zombie config or equipment are read from it throughout.
    /// </summary>
    [SerializeField]
    private LabManager m_labManager;

    [SerializeField]
    private RG.POPUP.PopUpManager m_popupManager;

    [SerializeField]
    private LabZombieScreenController m_zombieScreenController;

    [SerializeField]
    private LabEquipmentController m_equipmentController;

    [SerializeField]
    private NewStateController m_newStateController;

    [SerializeField]
    private LabOptionsController m_optionsController;

    /// <summary>
    /// Class buttons are hidden only when SetState resolves to the New screen state; every tab
    /// change shows them again.
    /// </summary>
    [SerializeField]
    private LabClassSelector m_zombieClassSelector;

    [SerializeField]
    private EquipmentDurabilityAlertController m_equipmentDurabilityPopupCondition;

    [SerializeField]
    private ZombieEquipSoundHandler m_zombieEquipHandler;

    [SerializeField]
    private EquipmentEquipSoundHandler m_equipmentSoundHandler;
   
    #endregion

    #region PublicColorVariables

    /// <summary>
    /// Colours set in the Inspector and exposed through the read-only properties below; no method
    /// in this class reads them itself.
    /// </summary>
    public Color32[] m_classBgColor;
    public Color32 m_purchasedColor;
    public Color32 m_equippedColor;
    public Color32 m_nonPurchasedColor;
    public Color32 m_lockColor;
    public Color32 m_offerColor;
    public Color32 m_noEnergyColor;
    public Color32 m_meleePackColor;
    public Color32 m_meleePackBorderColor;
    public Color32 m_zombieLevelBgEquippedColor;
    public Color32 m_zombieLevelBgUnEquippedColor;
    public Color32 m_equipmentIconDisableColor;
    public Color32 m_equipmentIconEnableColor;
    #endregion

    #region PrivateVariables
    private MeleePackManager m_meleePackMgr;

    private LabStateMachine m_labStateMachine;

    private MenuTopBarController m_topBarController;

    private MenuStateMachine m_parentStateMachine;

    private MainMenuUIController m_parentStateMachineUIController = null;

    /// <summary>
    /// Card last chosen on a selection screen, set by OnItemSelectedFromSelectionScreen;
    /// OverrideSelectedZombieConfigForMeleePack casts it to LabZombieItemStructure, so it must hold
    /// a zombie card when that method is called.
    /// </summary>
    private LabItemStructure m_itemSelectedFromSelection;

    /// <summary>
    /// One flag per eStoreTab, indexed by the tab's integer value; Start allocates six slots, so
    /// any tab value of 6 or more throws in IsToSnapCard and SetIsToSnapArray.
    /// </summary>
    private bool[] m_isToBeSnappedSelectionScreen;
    #endregion

    #region Actions
    /// <summary>
    /// OnFtueCardClick fires on every card selection, whatever the FTUE flags; OnFtueZombieBuy
    /// fires only while ISZombieStoreFTUE is set.
    /// </summary>
    public System.Action<eStoreTab> OnFtueCardClick;
    public System.Action OnFtueZombieBuy;
    /// <summary>
    /// OnFtueNextBtn fires only on the Next tab during the armor FTUE; OnFtueArmorWeapon fires
    /// after any ChangeState while the weapon or armor FTUE is set.
    /// </summary>
    public System.Action OnFtueNextBtn;
    public System.Action<eStoreTab> OnFtueArmorWeapon;
    #endregion

    #region Variables
    /// <summary>
    /// Kept in step with the lab state machine by ChangeState, SetState and Reset.
    /// </summary>
    private eLabScreenStates m_currentLabScreenStates = eLabScreenStates.Zombies;

    /// <summary>
    /// Values are cast to int and used as lab state machine state ids, so their order matters: None
    /// 0, New 1, Zombies 2, Equipment 3.
    /// </summary>
    public enum eLabScreenStates
    {
        None,
        New,
        Zombies,
        Equipment
    }
    #endregion

    #region Properties

    public RG.POPUP.PopUpManager PopUpManager
    {
        get { return m_popupManager; }

    }

    public MenuStateMachine ParentStateMachine
    {
        get { return m_parentStateMachine; }
    }

    public LabManager LabManager
    {
        get { return m_labManager; }
    }

    public LabStateMachine LabStateMachine
    {
        get { return m_labStateMachine; }

        set { m_labStateMachine = value; }
    }

    public MenuTopBarController TopBarController
    {
        get { return m_topBarController; }

        set { m_topBarController = value; }
    }

    public MainMenuUIController MenuUIController
    {
        get { return m_parentStateMachineUIController; }

        set { m_parentStateMachineUIController = value; }
    }

    public LabZombieScreenController LabZombieScreenController
    {
        get { return m_zombieScreenController; }
    }

    public LabEquipmentController LabEquipmentScreenController
    {
        get { return m_equipmentController; }
    }

    public NewStateController NewStateController
    {
        get { return m_newStateController; }
    }

    public MeleePackManager MeleePackManager
    {
        get { return m_meleePackMgr; }
    }

    public LabItemStructure ItemFromSelection
    {
        get { return m_itemSelectedFromSelection; }
    }

    public LabOptionsController OptionsController
    {
        get { return m_optionsController; }
    }

    public EquipmentDurabilityAlertController EquipmentDurabilityPopupCondition
    {
        get { return m_equipmentDurabilityPopupCondition; }
    }
    
    public ZombieEquipSoundHandler ZombieSoundHandler
    {
        get { return m_zombieEquipHandler; }
    }

    public EquipmentEquipSoundHandler EquipmentSoundHandler
    {
        get { return m_equipmentSoundHandler; }
    }
    public Color32[] ClassBgColor
    {
        get { return m_classBgColor; }
    }

    public Color32 PurchasedColor
    {
        get { return m_purchasedColor; }
    }

    public Color32 EquippedColor
    {
        get { return m_equippedColor; }
    }

    public Color32 NonPurchasedColor
    {
        get { return m_nonPurchasedColor; }
    }

    public Color32 LockColor
    {
        get { return m_lockColor; }
    }

    public Color32 OfferColor
    {
        get { return m_offerColor; }
    }
    public Color32 NoEnergyColor
    {
        get { return m_noEnergyColor; }
    }

    public Color32 ZombieLevelBgEquippedColor
    {
        get { return m_zombieLevelBgEquippedColor; }
    }

    public Color32 ZombieLevelBgUnEquippedColor
    {
        get { return m_zombieLevelBgUnEquippedColor; }
    }

    public Color32 EquipmentIconDisableColor
    {
        get { return m_equipmentIconDisableColor; }
    }

    public Color32 EquipmentIconEnableColor
    {
        get { return m_equipmentIconEnableColor; }
    }

    public Color32 MeleePackBgColor
    {
        get { return m_meleePackColor; }
    }

    public Color32 MeleePackBorderColor
    {
        get { return m_meleePackBorderColor; }
    }

    #endregion

    # region Unity_CallBackMethods

    /// <summary>
    /// Fills all six snap flags with true by casting indices 0 to 5 to eStoreTab; if one of those
    /// values is eStoreTab.Max, SetIsToSnapArray skips it and that slot keeps its default of false.
    /// </summary>
    private void Start()
    {
        m_isToBeSnappedSelectionScreen = new bool[6];
        for (int i = 0; i < m_isToBeSnappedSelectionScreen.Length; i++)
        {
            SetIsToSnapArray((eStoreTab)i, true);
        }
    }

    /// <summary>
    /// The state machine is ticked only once CreateLabStateMachine has run. The top bar is
    /// refreshed every frame without a check.
    /// </summary>
    private void Update()
    {
        if (m_labStateMachine != null)
        {
            m_labStateMachine.OnUpdate();
        }

        UpdateTopBar();
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    /// <summary>
    /// Drops the references to the melee pack manager and the snap flags; any later IsToSnapCard
    /// call would throw.
    /// </summary>
    private void OnDestroy()
    {
        m_meleePackMgr = null;
        m_isToBeSnappedSelectionScreen = null;
    }

    #endregion

    # region PublicMethods

    /// <summary>
    /// Worked values after the cast: 150 gives gold, 0 gives gold, -7.9 becomes -7 and gives gold,
    /// -8.3 becomes -8 and gives silver, and -9.8 becomes -9 and gives silver. Only GoldCoins is
    /// checked, so a silver result does not depend on SilverCoins.
    /// </summary>
    public eCurrencyType CheckCurrencyType(CurrencyHolder a_cost)
    {
        //FUNCTION TO CHECK CURRENCY TYPE...DEFAULT ARE GOLD COINS,IF UNLOCKED OR EMPTY ONLY THEN SILVER 
        //********************************NOTE*********************************
        //(for -9 no condition used because (int)(-9.8)=-9 and for -8 (int)(-8.3)=-8)

        if ((int)a_cost.GoldCoins != -9 && (int)a_cost.GoldCoins != -8)
        {
            return eCurrencyType.CURRENCY_GOLD_COINS;
        }
        else
        {
            return eCurrencyType.CURRENCY_SILVER_COINS;
        }
    }

    /// <summary>
    /// Writes whichever amount CheckCurrencyType selects, so a cost whose gold casts to -9 or -8
    /// shows its silver amount instead.
    /// </summary>
    public void SetCurrencyOnLabel(UILabel a_label, CurrencyHolder a_cost)
    {
        //FUNCTION FOR SETTING CURRENCY ON LABEL

        eCurrencyType cost = CheckCurrencyType(a_cost);

        if (cost == eCurrencyType.CURRENCY_SILVER_COINS)
        {
            a_label.text = a_cost.SilverCoins.ToString();
            return;
        }

        a_label.text = a_cost.GoldCoins.ToString();
    }


    /// <summary>
    /// Same selection rule as SetCurrencyOnLabel, but the text is returned instead of written to a
    /// label.
    /// </summary>
    public string GetSingleCostString(CurrencyHolder a_cost)
    {
        //DIRECT RETURNS SINGLE COST OF DEFAULT CURRENCY

        eCurrencyType cost = CheckCurrencyType(a_cost);

        if (cost == eCurrencyType.CURRENCY_SILVER_COINS)
        {
            return a_cost.SilverCoins.ToString();
        }

        return a_cost.GoldCoins.ToString();
    }

    /// <summary>
    /// Returns the truncated gold amount, for example 12.7 gives 12. Both sentinels collapse to -9,
    /// so -8.3 also returns -9.
    /// </summary>
    public int GetGoldCurrency(CurrencyHolder a_cost)
    {
        //FUNCTION TO RETURN GOLD COST
        if ((int)a_cost.GoldCoins != -9 && (int)a_cost.GoldCoins != -8)
        {
            return (int)a_cost.GoldCoins;
        }

        return -9;
    }

    /// <summary>
    /// Checks SilverCoins on its own with the same truncation and sentinel rule as GetGoldCurrency,
    /// without looking at GoldCoins.
    /// </summary>
    public int GetSilverCurrency(CurrencyHolder a_cost)
    {
        //FUNCTION TO RETURN SILVER COST
        if ((int)a_cost.SilverCoins != -9 && (int)a_cost.SilverCoins != -8)
        {
            return (int)a_cost.SilverCoins;
        }

        return -9;
    }

    /// <summary>
    /// Must run before SetState, because SetState uses both managers immediately. It overwrites any
    /// LabManager assigned in the Inspector.
    /// </summary>
    public void CreateManager()
    {
        //CREATE INSTANCE OF LABMANAGER
        m_labManager = new LabManager(this);
        m_meleePackMgr = new MeleePackManager();
    }

    /// <summary>
    /// Order matters here: CleanOnTabChange reads SelectedTab, so it must leave the old tab's
    /// screen before SelectedTab is reassigned. The old tab is flagged to snap on its next visit.
    /// Example: going from Zombies to Weapons calls the zombie controller's LeaveState, sets the
    /// Zombies flag, stores Weapons and enters Equipment. Tabs with no case here, such as New, only
    /// update SelectedTab and the flag.
    /// </summary>
    public void ChangeState(eStoreTab a_state)
    {
        CleanOnTabChange();
        SetIsToSnapArray(m_labManager.SelectedTab, true);
        m_labManager.SelectedTab = a_state;

        switch (a_state)
        {
            case eStoreTab.Zombies:
                m_zombieClassSelector.SetVisibilityOfClassButtons(true);
                m_labStateMachine.ChangeState((int)eLabScreenStates.Zombies);
                m_currentLabScreenStates = eLabScreenStates.Zombies;
                AnalyticsEventHandler.VirtualItemShop("Zombie");
                break;
            case eStoreTab.Armors:
            case eStoreTab.Weapons:
                if (a_state == eStoreTab.Armors)
                {
                    AnalyticsEventHandler.VirtualItemShop("Armors");
                }
                else
                {
                    AnalyticsEventHandler.VirtualItemShop("Weapons");
                }
                m_zombieClassSelector.SetVisibilityOfClassButtons(true);
                m_labStateMachine.ChangeState((int)eLabScreenStates.Equipment);
                m_currentLabScreenStates = eLabScreenStates.Equipment;
                break;
            case eStoreTab.Next:
                //When we are new state controller inside lab and we clicked on back button. Control will come here
                Reset();
                GameManager.Instance.MenuConfigObj.ResetStoreEntryConditions();
                ParentStateMachine.ChangeState((int)eMenuStates.MAIN_SCREEN);
                if (OnFtueNextBtn != null && GameManager.Instance.ISZombieArmorFTUE)
                {
                    OnFtueNextBtn();
                }
                break;
            case eStoreTab.Pack:
                //We will open Packs Tab
                IAPState iapState = (IAPState)ParentStateMachine.GetState(eMenuStates.IN_APP_PURCHASE_SERVER);
                iapState.SelectIAPTab = eIAPTabs.Packs;
                ParentStateMachine.ChangeState((int)eMenuStates.IN_APP_PURCHASE_SERVER);
                Debug.Log("Click Pack Button");
                break;
        }

        // Runs after the switch for every tab, including Next and Pack.
        if (OnFtueArmorWeapon != null)
        {
            if (GameManager.Instance.ISZombieWeaponFTUE || GameManager.Instance.ISZombieArmorFTUE)
            {
                OnFtueArmorWeapon(a_state);
            }
        }
    }

    /// <summary>
    /// Stores the card and hides the options panel, then loads the card's zombie config or
    /// equipment into LabManager and moves the matching sub-controller to its stats screen. For
    /// Zombies the card must be a LabZombieItemStructure, or the cast throws InvalidCastException.
    /// Other tabs only store the card, hide the panel, fire the FTUE callback and refresh the top
    /// bar.
    /// </summary>
    public void OnItemSelectedFromSelectionScreen(eStoreTab a_state, LabItemStructure a_selectedCard)
    {
        m_itemSelectedFromSelection = a_selectedCard;
        m_optionsController.gameObject.SetActive(false);
        switch (a_state)
        {
            case eStoreTab.Zombies:
                m_labManager.SelectedZombieConfigOnScreen = ((LabZombieItemStructure)ItemFromSelection).Config;
                m_zombieScreenController.ChangeState(LabZombieScreenController.eZombieLabStates.StatsScreen);
                break;
            case eStoreTab.Armors:
            case eStoreTab.Weapons:
                m_labManager.SelectedEquipment = m_labManager.GetEquipment(a_selectedCard.Key, a_selectedCard.CardType);
                m_equipmentController.ChangeState(LabEquipmentController.eEquipmentStates.StatsScreen);
                break;
        }

        if (OnFtueCardClick != null)
        {
            OnFtueCardClick(a_state);
        }
        SetTopBarForResult();
    }

    /// <summary>
    /// Reads currency, wrangler level, XP, XP step and stars from the player profile on every call.
    /// Update calls it every frame, and OnBuyZombie calls it again after a purchase.
    /// </summary>
    public void UpdateTopBar()
    {
        //Sets Values in upper bar of Menu
        m_topBarController.SetCurrencies(GameManager.Instance.PlayerProfile.Currency, false);
        m_topBarController.SetXP((int)GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel, (int)GameManager.Instance.PlayerProfile.XpInfo.XP, GameManager.Instance.PlayerProfile.XpInfo.XPStep);
        m_topBarController.SetStar(GameManager.Instance.PlayerProfile.StarsCollected);
    }

    /// <summary>
    /// Needed before SetState, ChangeState, Reset and OnBackPressed, which call the machine without
    /// checks; only Update tolerates it being null.
    /// </summary>
    public void CreateLabStateMachine()
    {
        m_labStateMachine = new LabStateMachine(this);
        m_labStateMachine.ChangeSameState = true;
    }


    /// <summary>
    /// The cast throws InvalidCastException if the machine is not a MenuStateMachine. ChangeState,
    /// SetTopBarForResult and OnBackPressed need this value set.
    /// </summary>
    public void SetParentStateMachine(UIStateMachineBase a_stateMachine)
    {
        m_parentStateMachine = (MenuStateMachine)a_stateMachine;
    }

    /// <summary>
    /// Steps: reset the sub-controllers, load the melee pack configs, then pick the tab. A
    /// SelectTabInStore other than Max wins, New becomes Zombies, and a pending try-out zombie
    /// after the FTUE forces Zombies and opens the try-out popup. It then enters the mapped screen
    /// state and may jump into a stats screen. Example: a config tab of Armors with no try-out
    /// leads to the Equipment state with the class buttons shown.
    /// </summary>
    public void SetState() //Entry Point in LabManager
    {
        ResetAllSubStates();
        m_meleePackMgr.LoadZombieConfigManager();

        if (GameManager.Instance.MenuConfigObj.SelectTabInStore != eStoreTab.Max)
        {
            m_labManager.SelectedTab = GameManager.Instance.MenuConfigObj.SelectTabInStore;
        }

        if (m_labManager.SelectedTab == eStoreTab.New)
            m_labManager.SelectedTab = eStoreTab.Zombies;


        // Only after the FTUE is complete; the try-out zombie is undone by restoring the equipped
        // zombie config through the menu manager.
        if (GameManager.Instance.PlayerProfile.ZombieConfigMgr.TemporaryZombieConfig != null && GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET)
        {
            m_labManager.SelectedTab = eStoreTab.Zombies;
            TryOutZombiePurchasePopup pop = (TryOutZombiePurchasePopup)PopUpManager.CreatePop("TryOutPurchasePopup", ePopupType.BYGAME);
            pop.SetPopup(this);
            m_parentStateMachineUIController.MenuManager.SetEquippedZombieConfigBackOnTryOut();
        }

        // Tabs that map to no screen, such as Pack or Next, give eLabScreenStates.None.
        m_currentLabScreenStates = GetLabScreenStatesFromSelectedTab();
        m_labStateMachine.ChangeState((int)m_currentLabScreenStates);
        m_optionsController.SetOptionsScreen(m_labManager.SelectedTab);

        // Enable the Zombie Class selector Tabs when in zombie state heirarchiy in lab
        if (m_currentLabScreenStates == eLabScreenStates.New)
        {
            m_zombieClassSelector.SetVisibilityOfClassButtons(false);
        }
        else
        {
            m_zombieClassSelector.SetVisibilityOfClassButtons(true);
        }

        // Runs after the state machine has entered its state, so a stored stats substate in the
        // menu config takes over from the selection screen.
        MoveDirectToSubStates();


        SetTopBarForResult();

        // Clearing the request to Max means a tab chosen from outside applies to one entry only.
        GameManager.Instance.MenuConfigObj.SelectTabInStore = eStoreTab.Max;
    }

    /// <summary>
    /// New and Zombies share the zombie screen controller; None returns null.
    /// </summary>
    public UIControllerBase GetScreenController(eLabScreenStates a_state)
    {
        switch (a_state)
        {
            case eLabScreenStates.New:
            case eLabScreenStates.Zombies:
                return m_zombieScreenController;
            case eLabScreenStates.Equipment:
                return m_equipmentController;
        }

        return null;
    }

    /// <summary>
    /// Register and unregister use the same OnBackPressed cast, so each register call should be
    /// matched by an unregister to avoid a duplicate callback.
    /// </summary>
    public void RegisterTopBarCallbacks()
    {
        m_topBarController.RegisterCallback((MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum>)OnBackPressed);
    }

    public void UnRegisterTopBarCallbacks()
    {
        m_topBarController.UnRegisterCallBacks((MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum>)OnBackPressed);
    }

    /// <summary>
    /// ResultLAb is true only when the parent's previous state was the result screen and the
    /// current tab sits on its top-level screen. Example: coming from results on Weapons with
    /// EquipState SelectionScreen gives true, and the same with StatsScreen gives false. Either way
    /// the bar is laid out for LAB.
    /// </summary>
    public void SetTopBarForResult()
    {
        if (m_parentStateMachine.PreviousState == (uint)eMenuStates.RESULT_SCREEN &&
            (
            (m_labManager.SelectedTab == eStoreTab.New && m_newStateController.NewTabState == NewStateController.eNewTabState.NewTabScreen) ||
            ((m_labManager.SelectedTab == eStoreTab.Armors || m_labManager.SelectedTab == eStoreTab.Weapons)
            && m_equipmentController.EquipState == LabEquipmentController.eEquipmentStates.SelectionScreen) ||
            (m_labManager.SelectedTab == eStoreTab.Zombies && m_zombieScreenController.ZombieState == LabZombieScreenController.eZombieLabStates.SelectionScreen)
            )
            )
        {
            m_topBarController.ResultLAb = true;
            m_topBarController.SetScreenTopBar(eMenuStates.LAB);
        }
        else
        {
            m_topBarController.ResultLAb = false;
            m_topBarController.SetScreenTopBar(eMenuStates.LAB);
        }
    }

    #endregion

    #region PrivateMethods

    /// <summary>
    /// Used when leaving the lab through Next or back. It returns to Zombies, re-inits the
    /// sub-controllers and sets every snap flag to true, with Max skipped as in Start.
    /// </summary>
    private void Reset()
    {
        m_labStateMachine.ResetStateMachine();
        m_labManager.SelectedTab = eStoreTab.Zombies;
        m_currentLabScreenStates = eLabScreenStates.Zombies;
        m_optionsController.SetOptionsScreen(m_labManager.SelectedTab);
        //Reset all substates
        ResetAllSubStates();
        for (int i = 0; i < m_isToBeSnappedSelectionScreen.Length; i++)
        {
            SetIsToSnapArray((eStoreTab)i, true);
        }
    }

    private void ResetAllSubStates()
    {
        m_zombieScreenController.Init();
        m_equipmentController.Init();
        m_newStateController.Init();
    }

    /// <summary>
    /// Leaves the current sub-screen, logs the sub-state, and asks that sub-controller to step
    /// back. If there is no earlier sub-state, or the tab is neither Zombies, Weapons nor Armors,
    /// the flag stays false. The lab then resets and the parent machine returns to its previous
    /// state. SetTopBarForResult runs first, so on exit its ResultLAb value is overwritten with
    /// false.
    /// </summary>
    public void OnBackPressed(MenuTopBarController.eStateMachineEnum a_state = MenuTopBarController.eStateMachineEnum.LabStateMachine)
    {
        bool checkForChangeToPreviousState = false;
        //Check It's Not The First State
        switch (m_labManager.SelectedTab)
        {
            case eStoreTab.Zombies:
                // The zombie sub-state is logged before LeaveState; the equipment sub-state below
                // is logged after LeaveState.
                AnalyticsEventHandler.BackButtonPress("Zombie_" + m_zombieScreenController.ZombieState.ToString());
                m_zombieScreenController.LeaveState();
                checkForChangeToPreviousState = m_zombieScreenController.ChangeToPreviousState();
                break;
            case eStoreTab.Weapons:
            case eStoreTab.Armors:
                m_equipmentController.LeaveState();
                if (m_labManager.SelectedTab == eStoreTab.Weapons)
                {
                    AnalyticsEventHandler.BackButtonPress("Weapon_" + m_equipmentController.EquipState.ToString());
                }
                else
                {
                    AnalyticsEventHandler.BackButtonPress("Armor_" + m_equipmentController.EquipState.ToString());
                }
                checkForChangeToPreviousState = m_equipmentController.ChangeToPreviousState();
                break;
        }


        SetTopBarForResult();

        if (!checkForChangeToPreviousState)
        {
            Reset();
            GameManager.Instance.MenuConfigObj.ResetStoreEntryConditions();
            m_topBarController.ResultLAb = false;
            m_parentStateMachine.ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum.MenuStateMachine);
        }
    }

    /// <summary>
    /// Same routing as CleanOnTabChange, but public; other tabs do nothing.
    /// </summary>
    public void OnLeaveState()
    {
        switch (m_labManager.SelectedTab)
        {
            case eStoreTab.Zombies:
                m_zombieScreenController.LeaveState();
                break;
            case eStoreTab.Armors:
            case eStoreTab.Weapons:
                m_equipmentController.LeaveState();
                break;
        }
    }

    private void CleanOnTabChange()
    {
        switch (m_labManager.SelectedTab)
        {
            case eStoreTab.Zombies:
                m_zombieScreenController.LeaveState();
                break;
            case eStoreTab.Armors:
            case eStoreTab.Weapons:
                m_equipmentController.LeaveState();
                break;
        }
    }

    /// <summary>
    /// Pack, Next, New and any other tab give None.
    /// </summary>
    private eLabScreenStates GetLabScreenStatesFromSelectedTab()
    {

        switch (m_labManager.SelectedTab)
        {
            case eStoreTab.Zombies:
                return eLabScreenStates.Zombies;
            case eStoreTab.Armors:
            case eStoreTab.Weapons:
                return eLabScreenStates.Equipment;
        }

        return eLabScreenStates.None;
    }

    /// <summary>
    /// The selected card must be a zombie card, and its MeleePackKey must exist in
    /// MeleePackContainer. If the key is missing, TryGetValue leaves defination at its default, and
    /// that default is then read for ZombieKey.
    /// </summary>
    public void OverrideSelectedZombieConfigForMeleePack()
    {
        MeleePackDefination defination;
        string key = ((LabZombieItemStructure)m_itemSelectedFromSelection).MeleePackKey;
        MeleePackManager.MeleePackContainer.TryGetValue(key, out defination);
        m_labManager.SelectedZombieConfigOnScreen = m_labManager.GetZombieConfig(defination.ZombieKey);
    }

    /// <summary>
    /// No Max guard here, unlike SetIsToSnapArray; any tab value of 6 or more throws
    /// IndexOutOfRangeException.
    /// </summary>
    public bool IsToSnapCard(eStoreTab a_tab)
    {
        return m_isToBeSnappedSelectionScreen[(int)a_tab];
    }

    /// <summary>
    /// Called with one argument, it clears the flag. Max is ignored.
    /// </summary>
    public void SetIsToSnapArray(eStoreTab a_tab, bool a_flag = false)
    {
        if (a_tab != eStoreTab.Max)
        {
            m_isToBeSnappedSelectionScreen[(int)a_tab] = a_flag;
        }
    }

    /// <summary>
    /// Forwards to LabManager.RechargeEquipmentBattleUse.
    /// </summary>
    public void OnRechargeBattleUseEquipment(Equipment a_equipment)
    {
        Debug.Log("Here");
        m_labManager.RechargeEquipmentBattleUse(a_equipment);
    }

    /// <summary>
    /// Needs a zombie config on screen and the zombie stats controller's player set up, or the
    /// chain of member accesses throws.
    /// </summary>
    public void UpdateTint()
    {
        //Changes the color of Characters Shader Tint
        m_zombieScreenController.ZombieStatsController.PlayerController.UpdateTint(LabManager.SelectedZombieConfigOnScreen.MyZombie);
    }

    private bool IsNewItemsUnlocked()
    {
        MonitorSystem mm_monitorSys = GameManager.Instance.MonitorSys;
        if (mm_monitorSys.MainUnlockList.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only when the FTUE is complete or force-completed and the monitor's main unlock list
    /// has at least one entry.
    /// </summary>
    private bool IsHighlightNewTab()
    {
        if (GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET ||
            GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_FORCE_COMPLETE)
        {
            if (IsNewItemsUnlocked())
                return true;
        }

        return false;
    }

    /// <summary>
    /// The popup shows the zombie from the config currently on screen.
    /// </summary>
    public void ShowMoveUnlockPopup()
    {
        MoveUnlockPopupController mm_newlyUnlockedMovePopup = (MoveUnlockPopupController)m_popupManager.CreatePop("MoveUnlock", ePopupType.BYUSER, false);
        mm_newlyUnlockedMovePopup.SetPopup(LabManager.SelectedZombieConfigOnScreen.MyZombie);
    }

    /// <summary>
    /// A move absent from the type's lock map counts as unlocked. If it is present, the result
    /// equals the map entry: a true entry returns true whether or not the move's key is in
    /// LockedMoveList, since the scan only returns true earlier. Example: an entry of false returns
    /// false, and a true entry for a move not in the list still returns true.
    /// </summary>
    public bool IsMoveIsLocked(Zombie a_zombie, BasicMove a_basicMove)
    {
        Dictionary<eAnimationMovesState, bool> dict = GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetLockListOfType(a_zombie.Type);

        if (dict.ContainsKey(a_basicMove.AnimationState))
        {
            if (dict[a_basicMove.AnimationState])
            {
                List<BasicMove> list = a_zombie.LockedMoveList;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Key == a_basicMove.Key)
                    {
                        return true;
                    }
                }

                return dict[a_basicMove.AnimationState];
            }
            return dict[a_basicMove.AnimationState];
        }

        return false;
    }

    /// <summary>
    /// Both branches tint, refresh the bar and equip in the same order. The FTUE branch fires
    /// OnFtueZombieBuy and never shows the move popup; the other branch shows it only when
    /// a_isMoveUnLocked is true. Achievements and the top zombie icon are updated in both cases.
    /// </summary>
    public void OnBuyZombie(bool a_isMoveUnLocked)
    {
        if (GameManager.Instance.ISZombieStoreFTUE)
        {
            UpdateTint();
            UpdateTopBar();
            m_labManager.EquipZombie();
            if (OnFtueZombieBuy != null)
            {
                OnFtueZombieBuy();
            }
        }
        //Popup Opened when not in FTUE
        else
        {
            UpdateTint();
            UpdateTopBar();
            m_labManager.EquipZombie();
            if (a_isMoveUnLocked)
            {
                ShowMoveUnlockPopup();
            }
        }

        //Checking Achievemnts
        GameManager.Instance.AchievementMgr.CheckAchievementsForZombiesOwned(LabManager.SelectedZombieConfigOnScreen.MyZombie);
        //Top Zombie Icon
        m_topBarController.LoadSeletedZombieIcon();
    }

    /// <summary>
    /// The zombie substate is checked first, so if the menu config asks for both stats screens,
    /// only the zombie one is applied. The state properties are set directly and the menu config
    /// values are not cleared. It returns whether a jump happened.
    /// </summary>
    public bool MoveDirectToSubStates()
    {
        //Direct To States in Zombies Substate
        LabZombieScreenController.eZombieLabStates zombieState = GameManager.Instance.MenuConfigObj.m_zombieLabState;
        if (zombieState == LabZombieScreenController.eZombieLabStates.StatsScreen)
        {
            m_optionsController.gameObject.SetActive(false);
            m_labManager.SelectedZombieConfigOnScreen = GameManager.Instance.MenuConfigObj.m_selectedZombieConfig;
            m_zombieScreenController.ZombieState = LabZombieScreenController.eZombieLabStates.StatsScreen;
            return true;
        }

        //Direct To States in Equipment Substate
        LabEquipmentController.eEquipmentStates equipmentState = GameManager.Instance.MenuConfigObj.m_equipmentState;
        if (equipmentState == LabEquipmentController.eEquipmentStates.StatsScreen)
        {
            m_optionsController.gameObject.SetActive(false);
            m_labManager.SelectedEquipment = GameManager.Instance.MenuConfigObj.m_selectedEquipment;
            m_equipmentController.EquipState = LabEquipmentController.eEquipmentStates.StatsScreen;
            return true;
        }

        return false;
    }

    #endregion
}
