/*
 * Drives the main-menu top bar: it shows currencies, XP, stars, sunshine, energy and badge counts,
 * routes the bar's button clicks and the Escape key into menu state changes, and opens popups. An
 * owner registers change-state and back handlers through RegisterCallbacks, then calls
 * SetScreenTopBar on each screen change; the screen it passes is stored and later decides how
 * Escape and the back button behave. Start wires the button clicks and the player-profile
 * callbacks for XP gain and energy fill or consume, and OnDestroy clears them. Update runs the
 * energy refill timer and the Escape handling every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using SecureData;
using RG.POPUP;

/// <summary>
/// Conroller for top bar.
/// </summary>
public class MenuTopBarController : MonoBehaviour
{

    /// <summary>
    /// EnumEnum for switching between back buttons. The back button is connected to 2 state machines - menu and gacha. So distinction is required.
    /// </summary>
    public enum eStateMachineEnum
    {

        MenuStateMachine = 0, // To be used for menu
        LabStateMachine = 1, // To be used for lab
        GachaMachine = 2 // To be used for gacha

    }

    /// <summary>
    /// Provides the popup manager, the current menu state and the state machines that Update and
    /// the click handlers consult. Update reads it every frame, so it has to be assigned in the
    /// inspector.
    /// </summary>
    [SerializeField]
    private MainMenuUIController m_uiController = null;

    /// <summary>
    /// Back buttons game object
    /// </summary>
    [SerializeField]
    private GameObject m_backBtn = null;

    /// <summary>
    /// Player profile button game object
    /// </summary>
    [SerializeField]
    private GameObject m_playerProfileBtn = null;

    /// <summary>
    /// Energy Button - Manage Energy Btn
    /// </summary>
    [SerializeField]
    private GameObject m_energyButton = null;

    /// <summary>
    /// Achievements button game object
    /// </summary>
    [SerializeField]
    private GameObject m_achievementsBtn = null;

    /// <summary>
    /// Store button game object
    /// </summary>
    [SerializeField]
    private GameObject m_storeBtn = null;

    /// <summary>
    /// Inbox screen button game object
    /// </summary>
    [SerializeField]
    private GameObject m_InboxBtn = null;

    /// <summary>
    /// New inbox count text field
    /// </summary>
    [SerializeField]
    private UILabel m_NewRewardCount = null;

    #region CURRENCY

    /// <summary>
    /// Currency gold label text field.
    /// </summary>
    public UILabel m_labCashGold = null;

    /// <summary>
    /// Currency silver label text field.
    /// </summary>
   public UILabel m_labCashSilver = null;

    /// <summary>
    /// Particle system effect for gold currency spent.
    /// </summary>
    public ParticleSystem m_goldParticle = null;

    /// <summary>
    /// Particle system effect for silver currency spent.
    /// </summary>
    public ParticleSystem m_silverParticle = null;

    /// <summary>
    /// Particle system effect for gold currency gained.
    /// </summary>
    public ParticleSystem m_goldParticleGain = null;

    /// <summary>
    /// Particle system effect for silver currency gained
    /// </summary>
    public ParticleSystem m_silverParticleGain = null;

    #endregion

    #region XP

    /// <summary>
    /// Label for xp amount increment.
    /// </summary>
    public UILabel m_xpinc = null;

    /// <summary>
    /// Xp image tweener reference.
    /// </summary>
    public UITweener m_xpimgtween = null;

    /// <summary>
    /// Xp label tweener reference.
    /// </summary>
    public UITweener m_xplbltween = null;

    /// <summary>
    /// Wrangler level text field - current level.
    /// </summary>
    [SerializeField]
    private UILabel m_labWranglerLvl = null;

    /// <summary>
    /// Star count
    /// </summary>
    [SerializeField]
    private UILabel m_labStar = null;

    /// <summary>
    /// XP progress bar.
    /// </summary>
    [SerializeField]
    private UIProgressBar m_wranglerProgressBar = null;

    /// <summary>
    /// XP amount text field.
    /// </summary>
    [SerializeField]
    private UILabel m_labWranglerProgress = null;

    /// <summary>
    /// Empty wrangler icon
    /// </summary>
    [SerializeField]
    private UITexture m_wranglerProfileIcon = null;

    #endregion

    #region ANIMATION

    /// <summary>
    /// Tab control used for forwarding tab presses and for switching HUD settings. SetScreenTopBar
    /// skips its whole HUD section, including back-button visibility and the store lock, when this
    /// is null.
    /// </summary>
    [SerializeField]
    private HudTabControl m_hudControl = null;

    /// <summary>
    /// Tween animation for top bar.
    /// </summary>
    [SerializeField]
    private TweenAnimation m_Animation = null;

    /// <summary>
    /// Gold label transform
    /// </summary>
    [SerializeField]
    private Transform m_goldLabTransform = null;

    /// <summary>
    /// Silver label transform
    /// </summary>
    [SerializeField]
    private Transform m_silverLabTransform = null;

    /// <summary>
    /// Silver button transform
    /// </summary>
    public Transform SilverBtnTransform
    {
        // Returns the silver label's transform, even though the property name says button.
        get { return m_silverLabTransform ;}
    }

    /// <summary>
    /// Gold button transform
    /// </summary>
    public Transform GoldBtnTransform
    {
        get { return m_goldLabTransform; }
    }

    /// <summary>
    /// Back button game object
    /// </summary>
    public GameObject BackButton
    {
        get { return m_backBtn; }
    }

    #endregion

    #region SUNSHINE

    /// <summary>
    /// Sprite whose fillAmount is set by SetSunshine to collected sunshine divided by the league
    /// total.
    /// </summary>
    [SerializeField]
    private UISprite m_hudSunshineFillSprite = null;

    /// <summary>
    /// Shows sunshine as "collected/total".
    /// </summary>
    [SerializeField]
    private UILabel m_sunshineValue = null;

    /// <summary>
    /// Clickable sunshine widget. SetScreenTopBar shows it only for the SUNSHINE_ANIM and
    /// LEAGUE_SELECTION screens.
    /// </summary>
    [SerializeField]
    private GameObject m_sunshineObj = null;

    #endregion

    #region ENERGY

    /// <summary>
    /// Energy progress bar of brain power
    /// </summary>
    [SerializeField]
    private UIProgressBar m_energyProgess = null;

    /// <summary>
    /// Energy label to show numeric value
    /// </summary>
    [SerializeField]
    private UILabel m_enegyLabel = null;

    /// <summary>
    /// Shows the energy refill countdown as mm:ss. TimerCountDown disables it when no time remains.
    /// </summary>
    [SerializeField]
    private UILabel m_energyTimer = null;

    /// <summary>
    /// Energy timer progress bar sprite
    /// </summary>
    [SerializeField]
    private GameObject m_timerSprite = null;

    #endregion

    /// <summary>
    /// Settings button. Update makes it visible only on the home screen. Its click is wired in
    /// Start rather than in AssignDelegates.
    /// </summary>
    [SerializeField]
    private GameObject m_settingBtnHomeScreen = null;

    public Transform m_playerProfileTransform = null;
    /// <summary>
    /// Property to retrive Game manager instance.
    /// </summary>
    private SecureData.GameManager m_gameManager
    {
        get
        {
            // Reads the singleton on every access, so nothing is cached in this controller.
            return SecureData.GameManager.Instance;
        }
    }

	#region UNITY_METHODS

    /// <summary>
    /// Passed to the back handler so it can tell which state machine should react. Every assignment
    /// in this class sets MenuStateMachine.
    /// </summary>
    private MenuTopBarController.eStateMachineEnum m_currentStateMachine = MenuTopBarController.eStateMachineEnum.MenuStateMachine;

    /// <summary>
    /// Called by OnBackClicked with m_currentStateMachine. It is set by RegisterCallback or
    /// RegisterCallbacks and reduced by UnRegisterCallBacks.
    /// </summary>
    public MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum> m_onBackClicked;

    /// <summary>
    /// Receives a MainMenuStateMachine.States value cast to int. The button handlers skip the state
    /// change when this is null.
    /// </summary>
    public MyDelegates.DelegateVoidSingleParam<int> m_onChangeState;

    /// <summary>
    /// When true, SetScreenTopBar hides the back button on the LAB screen. It is set through
    /// ResultLAb.
    /// </summary>
    bool m_IsResultLab = false;

    /// <summary>
    /// Holds the last screen passed to SetScreenTopBar, which can differ from
    /// m_uiController.CurrentMenuState. Update's Escape switch, OnBackClicked and OnStoreClicked
    /// read this value rather than the controller's state.
    /// </summary>
    SecureData.eMenuStates m_menuState;

    /// <summary>
    /// Exit confirmation popup created by Update on the home screen. Creation only happens while
    /// this is null, which stops repeated Escape presses from opening a second one.
    /// </summary>
    ExitConfirmationPopupController m_exitPopup = null;

    public GameObject m_achNotiBadge;

    public UILabel m_achNotiCount;

    /// <summary>
    /// Kept so that OnRecharge can close the energy popup when a purchase fails.
    /// </summary>
    private ManageEnergyPopup m_manageEnergyPop = null;

    /// <summary>
    /// Set by CreateInsufficientCoinsPopup and read later by OnPopupStoreClicked to choose the
    /// store tab.
    /// </summary>
    private SecureData.eCurrencyType m_currencyTypeForPurchasing;

	/// <summary>
	/// Wires the bar buttons first, then refreshes the icon, sunshine, badge and energy. The
	/// profile callbacks are set with plain assignment, so any handler already stored there is
	/// replaced by this controller's methods.
	/// </summary>
	void Start()
	{
		AssignDelegates ();
        LoadSeletedZombieIcon();
        // PlayXPAnim receives the amount of XP gained each time the profile increments XP.
        m_gameManager.PlayerProfile.XpInfo.OnXPIncremented = this.PlayXPAnim;
        SetSunshine();
        SetAchivementNotificationBadge();
        SetPlayerEnergy();
        // The settings button is wired here instead of in AssignDelegates, so a later call to
        // AssignDelegates leaves it unchanged.
        UIEventListener.Get(m_settingBtnHomeScreen.gameObject).onClick = OnSettingsClicked;
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerFillCallBack = null;
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerConsumeCallBack = null;
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerFillCallBack = new MyDelegates.DelegateVoid(SetPlayerEnergy);
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerConsumeCallBack = new MyDelegates.DelegateVoid(SetPlayerEnergy);
	}

    /// <summary>
    /// Refreshes the inbox badge and energy each time the bar is enabled, so they match the profile
    /// when the bar reappears. Unity calls this before Start the first time the bar is enabled.
    /// </summary>
    private void OnEnable()
    {
        SetInboxRewardCount();
        SetPlayerEnergy();
        
    }

    /// <summary>
    /// The timer runs before any early return, so the countdown updates every frame even while
    /// popups are open. A branch that returns also skips the settings-button toggle at the end of
    /// the method for that frame.
    /// </summary>
    void Update()
    {
        TimerCountDown();
        
        //Tap Block
        if (Input.GetKeyUp(KeyCode.Escape) && m_uiController.PopupManager.IsPopUpActive && m_uiController.PopupManager.CurrentPopup.GetType() == typeof(TutorialPopupController))
        {
            // Tutorial popups are closed directly instead of going through the popup manager's
            // back-key handling.
            m_uiController.PopupManager.CurrentPopup.Close();
            return;
        }
        else if(Input.GetKeyUp(KeyCode.Escape) && m_uiController.PopupManager.IsPopUpActive && m_uiController.PopupManager.CurrentPopup.GetType() == typeof(FightSelectionPopup) && LeagueUnlockMsgController.m_leaguePopupIsActive == false)
        {
            // The fight selection popup closes only while the league unlock message is not active.
            // Otherwise Escape falls through to the next branch, which hands the key to OnBackKey
            // when no dialog is showing.
            m_uiController.PopupManager.CurrentPopup.Close();
            return;
        }
        else if (Input.GetKeyUp(KeyCode.Escape) && GameManager.Instance.ISDialogPop == false && m_uiController.PopupManager.IsPopUpActive)
        {
            // Any other active popup handles Escape itself when no dialog is up.
            m_uiController.PopupManager.OnBackKey();
            return;
        }

        // Screen-level Escape handling runs only when neither a dialog nor a popup is active. On
        // the ACHIEVEMENT_POPUP_SCREEN, RESULT and SUNSHINE_ANIM screens the method returns here,
        // so Escape does nothing and the settings toggle is skipped.
        if (GameManager.Instance.ISDialogPop == false)
        {
            if (!m_uiController.PopupManager.IsPopUpActive) // block when tab page is showing
            {
                if (m_uiController.CurrentMenuState != eMenuStates.ACHIEVEMENT_POPUP_SCREEN && m_uiController.CurrentMenuState != eMenuStates.RESULT && m_uiController.CurrentMenuState != eMenuStates.SUNSHINE_ANIM)
                {
                    // On the lab screen, Escape acts as the back button only when both the button
                    // and its parent are active. This means it does nothing while the button is
                    // hidden for a result lab.
                    if(m_uiController.CurrentMenuState == eMenuStates.LAB)
                    {
                        if (Input.GetKeyUp(KeyCode.Escape))
                        {
                            Debug.Log("BACK KEY PRESSED");
                            if(m_backBtn.activeSelf && m_backBtn.transform.parent.gameObject.activeSelf)
                            {
                                OnBackClicked(m_backBtn);
                            }
                        }
                    }
                    else
                    {
                        // On league selection, Escape during the unlock animation only shows a
                        // toast. Otherwise it moves the menu state machine to LEVEL_SELECT.
                        if(m_uiController.CurrentMenuState == eMenuStates.LEAGUE_SELECTION)
                        {
                            if(Input.GetKeyUp(KeyCode.Escape) && LeagueUnlockAnimController.m_leagueUnlockIsOccuring == true)
                            {
                                m_gameManager.ShowBackKeyToast();
                            }

                            if (Input.GetKeyUp(KeyCode.Escape) && m_uiController.PopupManager.IsPopUpActive == false && LeagueUnlockAnimController.m_leagueUnlockIsOccuring == false)
                            {
                                Debug.Log("BACK KEY PRESSED");
                                Debug.Log(m_uiController.PopupManager.IsPopUpActive + " Pressed escape");
                                m_uiController.StateMachine.ChangeState((int)MainMenuStateMachine.States.LEVEL_SELECT);
                            }
                                
                        }

                        // On the home screen, Escape opens the exit confirmation. It does not do
                        // so while the limited-time deal or redeem-reward popup flags are set, or
                        // while m_exitPopup already holds a popup.
                        if (m_uiController.CurrentMenuState == eMenuStates.HOME_SCREEN)
                        {
                            if (Input.GetKeyUp(KeyCode.Escape) && m_exitPopup == null && !GameManager.m_LimitedTimeDealPopupOpen && !GameManager.m_RedeemRewardPopupIsOn)
                            {
                                Debug.Log("BACK KEY PRESSED");
                                Debug.Log("Creating...exit...popup");
                                m_exitPopup = (ExitConfirmationPopupController)m_uiController.PopupManager.CreatePop("ExitConfirmationPopup", RG.POPUP.ePopupType.BYUSER, true);
                            }
                        }

                        else if (m_uiController.CurrentMenuState == eMenuStates.LAB)
                        {
                            if (Input.GetKeyUp(KeyCode.Escape))
                            {
                                Debug.Log("BACK KEY PRESSED");
                                if(m_backBtn.activeSelf && m_backBtn.transform.parent.gameObject.activeSelf)
                                {
                                    OnBackClicked(m_backBtn);
                                }
                            }
                        }
                        else if(Input.GetKeyUp(KeyCode.Escape) && LeagueUnlockAnimController.m_leagueUnlockIsOccuring == false)
                        {
                            // On other screens, the tab matching the stored m_menuState is pressed
                            // through the HUD control first. For example, PLAYER_PROFILE presses
                            // the profile button and GACHA_INVENTORY presses the inbox button;
                            // screens not listed press nothing. The back handler runs afterwards.
                            Debug.Log("BACK KEY PRESSED");
                            switch(m_menuState)
                            {
                                case eMenuStates.ACHIEVEMENTS:
                                    {
                                        m_hudControl.OnTabPressed(m_achievementsBtn);
                                        break;
                                    }
                                case eMenuStates.IN_APP_PURCHASE_SERVER:
                                    {
                                        m_hudControl.OnTabPressed(m_storeBtn);
                                        break;
                                    }
                                case eMenuStates.PLAYER_PROFILE:
                                    {
                                        m_hudControl.OnTabPressed(m_playerProfileBtn);
                                        break;
                                    }
                                case eMenuStates.GACHA_INVENTORY:
                                    {
                                        m_hudControl.OnTabPressed(m_InboxBtn);
                                        break;
                                    }
                            }
                            // Back is suppressed while a native video plays, though the tab press
                            // above has already happened.
                            if (!NativeVideo.Instance.isVideoPlaying()) // Block if video is playing
                            {
                                OnBackClicked(m_backBtn);
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        // Keeps the settings button visible only on the home screen. This is re-evaluated on every
        // frame that reaches this point.
        if (m_uiController.CurrentMenuState == eMenuStates.HOME_SCREEN)
            m_settingBtnHomeScreen.SetActive(true);
        else
            m_settingBtnHomeScreen.SetActive(false);

    }
    #endregion

    #region DELEGATES
    /// <summary>
    /// Plain assignment to onClick replaces any earlier handler, so calling this again does not
    /// make a button fire twice.
    /// </summary>
    public void AssignDelegates()
    {
        UIEventListener.Get(m_backBtn).onClick = this.OnBackClicked;
        UIEventListener.Get(m_playerProfileBtn).onClick = this.OnPlayerProfileClicked;
        UIEventListener.Get(m_sunshineObj).onClick = this.OnSunshineClick;
        UIEventListener.Get(m_achievementsBtn).onClick = this.OnAchievementClicked;
        UIEventListener.Get(m_storeBtn).onClick = this.OnStoreClicked;
        UIEventListener.Get(m_InboxBtn).onClick = this.OnInboxScreen;
        UIEventListener.Get(m_energyButton).onClick = this.EnergyPopup;
	}

    /// <summary>
    /// For mem-leak
    /// </summary>
    private void OnDestroy()
    {
        // Clears every click handler and profile callback that Start and AssignDelegates set. The
        // registered handler delegates are cleared as well.
        UIEventListener.Get(m_backBtn).onClick = null;
        UIEventListener.Get(m_playerProfileBtn).onClick = null;
        UIEventListener.Get(m_sunshineObj).onClick = null;
        UIEventListener.Get(m_achievementsBtn).onClick = null;
        UIEventListener.Get(m_storeBtn).onClick = null;
        UIEventListener.Get(m_InboxBtn).onClick = null;
        UIEventListener.Get(m_energyButton).onClick = null;
        UIEventListener.Get(m_settingBtnHomeScreen.gameObject).onClick = null;
        m_gameManager.PlayerProfile.XpInfo.OnXPIncremented = null;
        m_onBackClicked = null;
        m_onChangeState = null;
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerFillCallBack = null;
        SecureData.GameManager.Instance.PlayerProfile.BrainPowerConsumeCallBack = null;
    }

    /// <summary>
    /// The analytics event is sent even when no change-state handler is registered.
    /// </summary>
    public void OnSettingsClicked(GameObject a_btnObj)
    {
        if (null != m_onChangeState)
        {
            m_onChangeState((int)MainMenuStateMachine.States.SETTINGS);
        }
        AnalyticsEventHandler.MainMenu(m_uiController.CurrentMenuState, "Settings");
    }

    /// <summary>
    /// Replaces only the back handler and leaves the change-state handler as it was.
    /// </summary>
    public void RegisterCallback(MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum> a_onBackClicked)
    {
        m_onBackClicked = a_onBackClicked;
    }

    /// <summary>
    /// Registers event handler for back event and change state event
    /// </summary>
    /// <param name="a_onChangeState"></param> <='='> Event handler for change state event.
    /// <param name="a_onBackClicked"></param> <='='> Event handler for back click event.
    public void RegisterCallbacks( MyDelegates.DelegateVoidSingleParam<int> a_onChangeState, MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum> a_onBackClicked )
    {
        // Both handlers are replaced, not combined with earlier ones.
        m_onChangeState = a_onChangeState;
        m_onBackClicked = a_onBackClicked;
    }

    public void UnRegisterCallBacks(MyDelegates.DelegateVoidSingleParam<MenuTopBarController.eStateMachineEnum> a_onBackClicked)
    {
        // Delegate subtraction removes the given handler from the invocation list. If it was the
        // only one, the field becomes null; if it is not in the list, the field is unchanged.
        m_onBackClicked -= a_onBackClicked;
    }

    /// <summary>
    /// Shared by the back button click and the Escape paths in Update. After the registered handler
    /// runs, a stored screen of LEAGUE_SELECTION also moves the main menu state machine to SWIPE.
    /// </summary>
    private void OnBackClicked(GameObject a_objClicked)
    {
        m_onBackClicked(m_currentStateMachine);
        if(m_menuState == eMenuStates.LEAGUE_SELECTION)
        {
            m_uiController.StateMachine.ChangeState((int)MainMenuStateMachine.States.SWIPE);
        }
    }

    private void OnSunshineClick(GameObject _obj)
    {
        // Opens the sunshine help popup as a user popup and records the click for analytics.
        PopUp l_pop = m_uiController.PopupManager.CreatePop("SunShineFormulaHelpPopup", RG.POPUP.ePopupType.BYUSER, true);
        AnalyticsEventHandler.Serum_Clicked();
    }

    /// <summary>
    /// The state machine is reset to the menu only when a change-state handler exists. The
    /// analytics event receives the collected sunshine as a string.
    /// </summary>
    private void OnPlayerProfileClicked(GameObject a_objClicked)
    {
        if (null != m_onChangeState)
        {
            m_onChangeState ((int)MainMenuStateMachine.States.PLAYER_PROFILE);
            m_currentStateMachine = MenuTopBarController.eStateMachineEnum.MenuStateMachine;
        }
        AnalyticsEventHandler.PlayerProfileClicked(m_gameManager.PlayerProfile.SunShine.Collected.ToString());
    }

    private void OnAchievementClicked(GameObject a_objClicked)
    {
        if (null != m_onChangeState)
        {
            m_onChangeState((int)MainMenuStateMachine.States.ACHIEVEMENTS);
            m_currentStateMachine = MenuTopBarController.eStateMachineEnum.MenuStateMachine;
        }
    }

    private void OnInboxScreen(GameObject a_objClicked)
    {
        // The inbox opens only with an internet connection. Without one, a one-button warning
        // popup shows localized text and the tab control is told the back button was pressed.
        if (Utility.CheckInternetConnection())
        {
            if (null != m_onChangeState)
            {
                m_onChangeState((int)MainMenuStateMachine.States.INBOX);
                m_currentStateMachine = MenuTopBarController.eStateMachineEnum.MenuStateMachine;
            }
        }
        else
        {
            PopUpMessageOneBtn l_Pop = (PopUpMessageOneBtn)m_uiController.PopupManager.CreatePop("PopUpMessageOneBtn", RG.POPUP.ePopupType.BYUSER, true);
            l_Pop.SetTitle = ScriptLocalization.Get("KEY_WARNING");
            l_Pop.SetMessage = ScriptLocalization.Get("KEY_INTERNET_MSG");
            m_hudControl.OnTabPressed(m_backBtn);
        }
       
    }

    /// <summary>
    /// The store analytics event is sent only when the stored screen is the home screen, and only
    /// if a handler is registered.
    /// </summary>
    private void OnStoreClicked(GameObject a_objClicked)
    {
        if (null != m_onChangeState)
        {
            if (m_menuState == eMenuStates.HOME_SCREEN)
            {
                AnalyticsEventHandler.Home(m_menuState, "Store");
            }
            m_onChangeState((int)MainMenuStateMachine.States.IAP);
            m_currentStateMachine = MenuTopBarController.eStateMachineEnum.MenuStateMachine;
        }
    }

    #endregion

    #region MENU_SCREEN
    /// <summary>
    /// Applies the flag to five buttons. The energy, sunshine and settings buttons are not
    /// affected.
    /// </summary>
    public void EnableTopBarButton(bool a_enableOrNot)
    {
        EnableBtn(m_backBtn, a_enableOrNot);
        EnableBtn(m_playerProfileBtn, a_enableOrNot);
        EnableBtn(m_storeBtn, a_enableOrNot);
        EnableBtn(m_achievementsBtn, a_enableOrNot);
        EnableBtn(m_InboxBtn, a_enableOrNot);
    }

    /// <summary>
    /// Acts only on objects that have a BoxCollider. The object is deactivated around the collider
    /// change so that its components go through OnDisable and OnEnable, and then the UIButton is
    /// toggled to match.
    /// </summary>
    private void EnableBtn(GameObject a_btnGo, bool a_enableOrNot)
    {
        BoxCollider l_onlyButton = a_btnGo.GetComponent<BoxCollider>();
        if (null != l_onlyButton)
        {
            a_btnGo.SetActive(false);

            l_onlyButton.enabled = a_enableOrNot;

            a_btnGo.SetActive(true);

            a_btnGo.GetComponent<UIButton>().enabled = a_enableOrNot;
        }
    }
    #endregion

    #region SHARED METHODS

    /// <summary>
    /// Shows or hides the whole bar object.
    /// </summary>
    public void SetActive(bool a_flag)
    {
        this.gameObject.SetActive(a_flag);
    }
    #endregion

    #region TOP_BAR_UPDATE

    /// <summary>
    /// The order matters: the sign-post popup is closed first, then the sunshine widget and
    /// m_menuState are updated, then HUD settings, back-button visibility and the store lock are
    /// applied. The sign-post popup stays open only when the new screen is LEAGUE_SELECTION.
    /// </summary>
    public void SetScreenTopBar( SecureData.eMenuStates a_currentScreen )
    {
        if( null != m_uiController.PopupManager.CurrentPopup && m_uiController.PopupManager.CurrentPopup.PopUpID == "SignPostPopup"
        && a_currentScreen != eMenuStates.LEAGUE_SELECTION )
        {
            m_uiController.PopupManager.CurrentPopup.Close();
        }

        // Showing the widget also refreshes its values, so they are current when it appears.
        if( a_currentScreen == eMenuStates.SUNSHINE_ANIM || a_currentScreen == eMenuStates.LEAGUE_SELECTION )
        {
            m_sunshineObj.SetActive( true );
			SetSunshine();
        }
        else
        {
            m_sunshineObj.SetActive( false );
        }

        m_menuState = a_currentScreen;

        if (null != m_hudControl)
        {
            // Screens that are not listed leave the HUD setting as it was.
            switch (a_currentScreen)
            {
                case eMenuStates.LEAGUE_SELECTION:
                case eMenuStates.PRE_FIGHT:
                case eMenuStates.LAB:
                case eMenuStates.HOME_SCREEN:
                case eMenuStates.GATCHA_SCREEN:
                    m_hudControl.DisableHudSetting(false);
                    break;
                case eMenuStates.SETTINGS:
                case eMenuStates.HANGOUT:
                case eMenuStates.IN_APP_PURCHASE_SERVER:
                    m_hudControl.DisableHudSetting(true);
                    break;
                default:
                    break;
            }

            // The back button is hidden on the result, sunshine animation, achievement popup and
            // home screens. On LAB it is first shown and then hidden again when the result-lab
            // flag is set.
            if( a_currentScreen == eMenuStates.RESULT || a_currentScreen == eMenuStates.SUNSHINE_ANIM || a_currentScreen == eMenuStates.ACHIEVEMENT_POPUP_SCREEN || a_currentScreen == eMenuStates.HOME_SCREEN )
            {
                m_backBtn.SetActive(false);
            }
            else
            {
                m_backBtn.SetActive(true);
                if(a_currentScreen == eMenuStates.LAB && m_IsResultLab)
                {
                    m_backBtn.SetActive(false);
                }
            }

            // The store stays locked until the sewer league is finished: its collider is turned
            // off and it gets the disabled colour. This method only ever turns them off.
            List<FightModeBase> allLeagues = SecureData.GameManager.Instance.CurrentGameModeManager.ModeList[(int)eGameMode.LEAGUE].AllFights;
            if (allLeagues[(int)League.SEWER_LEAGUE].IsFinished == false)
            {
                BoxCollider l_onlyButton = m_storeBtn.GetComponent<BoxCollider>();
                l_onlyButton.enabled = false;
                HudTabButton menuButton = m_storeBtn.GetComponent<HudTabButton>();
                if(menuButton != null)
                    menuButton.SetDisableColor(true);
            }
        }
            
           
    }

    /// <summary>
    /// Only read by SetScreenTopBar, so it has to be set before that method is called with LAB to
    /// take effect.
    /// </summary>
    public bool ResultLAb
    {
        get{ return m_IsResultLab;}
        set { m_IsResultLab = value; }
    }
    
    /// <summary>
    /// Plays the spend effect for silver or gold. Any other currency type plays nothing.
    /// </summary>
    private void PlayCurrencyVFX(SecureData.eCurrencyType _type)
    {
        switch (_type)
        {
            case SecureData.eCurrencyType.CURRENCY_SILVER_COINS:
                m_silverParticle.Play();
                break;
            case SecureData.eCurrencyType.CURRENCY_GOLD_COINS:
                m_goldParticle.Play();
                break;
        }
    }

    /// <summary>
    /// Fucntion to call the gains currency particle systems
    /// </summary>
    /// <param name="_type">Enum type CurrencyType</param>
    public void PlayCurrencyGainVFX(SecureData.eCurrencyType _type)
    {
        // Gain effects mirror PlayCurrencyVFX. Currency types other than silver and gold are
        // ignored.
        switch (_type)
        {
            case SecureData.eCurrencyType.CURRENCY_SILVER_COINS:
                m_silverParticleGain.Play();
                break;

            case SecureData.eCurrencyType.CURRENCY_GOLD_COINS:
                m_goldParticleGain.Play();
                break;
        }
    }

    /// <summary>
    /// Function to update the currency texts and trigger VFX
    /// </summary>
    /// <param name="a_playerCurrency">CurrencyHolder</param>
    /// <param name="_isResult">Bool value to indicate if we are already in the result</param>
    public void SetCurrencies(SecureData.CurrencyHolder a_playerCurrency, bool _isResult = false)
    {
        // The previous amounts are parsed from the labels themselves, so the labels must hold
        // plain integers; int.Parse throws a FormatException otherwise. For example, if the gold
        // label reads 120 and the new value is 100, the spend effect plays unless _isResult is
        // true. If the new value is 150, the gain effect plays regardless of _isResult. Equal
        // values play nothing.
        int l_goldVal = int.Parse(m_labCashGold.text), l_silverVal = int.Parse(m_labCashSilver.text);
        m_labCashGold.text = a_playerCurrency.GoldCoins.ToString();
        m_labCashSilver.text = a_playerCurrency.SilverCoins.ToString();

        if(l_goldVal != a_playerCurrency.GoldCoins)
        {
            if(l_goldVal > a_playerCurrency.GoldCoins)
            {
                if(!_isResult)
                    PlayCurrencyVFX(SecureData.eCurrencyType.CURRENCY_GOLD_COINS);
            }
            else
            {
                PlayCurrencyGainVFX(SecureData.eCurrencyType.CURRENCY_GOLD_COINS);
            }
        }

        if(l_silverVal != a_playerCurrency.SilverCoins)
        {
            if(l_silverVal > a_playerCurrency.SilverCoins)
            {
                if(!_isResult)
                    PlayCurrencyVFX(SecureData.eCurrencyType.CURRENCY_SILVER_COINS);
            }
            else
            {
                PlayCurrencyGainVFX(SecureData.eCurrencyType.CURRENCY_SILVER_COINS);
            }
        }
    }

    public void SetXP(int a_wranglerLvl, int a_xp, int a_xpStep)
    {
        m_labWranglerLvl.text = a_wranglerLvl.ToString();

        m_labWranglerProgress.text = a_xp + "/" + a_xpStep;
        // The float cast avoids integer division. For example, 30 XP with a step of 120 gives the
        // text "30/120" and a bar value of 0.25.
        m_wranglerProgressBar.value = a_xp / (float)a_xpStep;
    }

    /// <summary>
    /// Starts the image part of the XP gain animation with text such as "+50". EnableLabel and
    /// LabelAnimOver are public follow-up steps that this class never calls itself.
    /// </summary>
    public void PlayXPAnim(int _xpGained)
    {
        m_xpimgtween.gameObject.SetActive(true);
        if(null != m_xpinc)
        {
            m_xpinc.text = "+" + _xpGained.ToString();
        }

        if(null != m_xpimgtween)
        {
            m_xpimgtween.PlayForward();
        }
    }

    /// <summary>
    /// Swaps from the image to the label, resets the label tween, and then starts it from a
    /// coroutine.
    /// </summary>
    public void EnableLabel()
    {
        m_xpimgtween.gameObject.SetActive(false);
        m_xpinc.gameObject.SetActive(true);
        m_xplbltween.ResetToBeginning();
        StartCoroutine(_PlayXpIncAnimation());
    }

    /// <summary>
    /// Waiting for the end of the frame lets the activation and reset take effect before the tween
    /// plays forward.
    /// </summary>
    IEnumerator _PlayXpIncAnimation()
    {
        yield return new WaitForEndOfFrame();
        m_xplbltween.PlayForward();
    }

    /// <summary>
    /// Hides the label tween's object once its animation has finished.
    /// </summary>
    public void LabelAnimOver()
    {
        m_xplbltween.gameObject.SetActive(false);
    }

    /// <summary>
    /// To set the stars collected by player in UI.
    /// </summary>
    /// <param name="a_starsCollected">Total stars player has collected.</param>
    public void SetStar(int a_starsCollected)
    {
        // Shows the collected stars against the total from all leagues, for example "12/45".
        m_labStar.text = a_starsCollected + "/" + m_gameManager.GetAllStarsFromAllLeagues();
    }

    /// <summary>
    /// To load the currently selected zombie icon.
    /// </summary>
    public void LoadSeletedZombieIcon()
    {
        // The profile button is shown only when a zombie configuration is selected. In the other
        // case the icon texture is cleared, but the icon object's active state is left unchanged.
        if (m_gameManager.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig != null)
        {
            m_playerProfileBtn.SetActive(true);
            m_wranglerProfileIcon.gameObject.SetActive(false);
        }
        else
        {
            m_wranglerProfileIcon.mainTexture = null;
            m_playerProfileBtn.SetActive(false);
        }
    }

    #endregion

    private void Play()
    {
        m_Animation.Reset(true); //Pass in false to disable play, otherwise, ity will always play the animation
        m_Animation.PlayAnimation(true); //Pass in false to disable play, otherwise, it will always play the animation
    }

    /// <summary>
    /// To set the notification badge count on the achievements button.
    /// </summary>
    public void SetAchivementNotificationBadge()
    {
        // The badge is shown only for a positive count. At zero or below, the text is cleared and
        // the badge hidden.
        int l_count = SecureData.GameManager.Instance.AchievementMgr.GetUnclaimedAchievementCount();
        if(l_count > 0)
        {
            m_achNotiBadge.SetActive(true);
            m_achNotiCount.text = l_count.ToString();
        }
        else
        {
            m_achNotiCount.text = string.Empty;
            m_achNotiBadge.SetActive(false);
        }
    }

    /// <summary>
    /// To set the player total energy fill slot and current use.
    /// </summary>
    public void SetPlayerEnergy()
    {
        // Start installs this as both the fill and the consume callback, so the bar follows every
        // energy change. For example, 3 filled slots out of 5 gives a value of 0.6 and the text
        // "3/5".
        m_energyProgess.value = (float)SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots / (float)SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;
        m_enegyLabel.text = SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots + "/" + SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;
    }

    /// <summary>
    /// Energy button callback
    /// </summary>
    public void EnergyPopup(GameObject _obj)
    {
        // Opens the energy popup with recharge, refill and close callbacks and a localization key.
        // It then tells the tab control the back button was pressed and logs the source screen.
        m_manageEnergyPop = (ManageEnergyPopup)m_uiController.PopupManager.CreatePop("ManageEnergyPopup", ePopupType.BYGAME, true);
        m_manageEnergyPop.InitialisePopup(OnRecharge, OnRefill, OnClose, "KEY_REFILL_ENERGY");
        m_hudControl.OnTabPressed(m_backBtn);
        AnalyticsEventHandler.SourceScreenName(AnalyticsEventHandler.GetNextScreenKey(m_uiController.CurrentMenuState), "EnergySlots");
    }

    private void OnBuy()
    {
        SetPlayerEnergy();
    }

    /// <summary>
    /// Callback to the popup button
    /// </summary>
    private void OnRecharge()
    {
        // The cost currency is chosen by CheckCurrencyType. If ExecutePurchase succeeds, as many
        // slots as BattleUseSlot are added and the top bar is refreshed. If it fails, the energy
        // popup is closed and an insufficient-currency popup opens for that currency. Energy and
        // the top bar are refreshed on both paths.
        Zombie l_selectedZombie = SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        BattleUseBase l_brainBase = SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower;
        SecureData.eCurrencyType l_currencyType = CheckCurrencyType(l_brainBase.RefilTimerCost);
        if(SecureData.GameManager.Instance.PlayerProfile.Currency.ExecutePurchase(l_currencyType, l_brainBase.RefilTimerCost))
        {
            AnalyticsEventHandler.RefillZombieEnergy(l_selectedZombie, l_currencyType, l_brainBase.RefilTimerCost, SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots);
            SecureData.GameManager.Instance.PlayerProfile.AddBattleUseSlots(SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot);
            this.m_uiController.UpdateTopBar();
        }
        else
        {
            m_manageEnergyPop.Close();
            CreateInsufficientCoinsPopup(l_currencyType);
        }
        SetPlayerEnergy();
        this.m_uiController.UpdateTopBar();
    }

    /// <summary>
    /// Function to Check the cost currency type
    /// </summary>
    /// <param name="a_cost">Amount from CurrencyHolder</param>
    private SecureData.eCurrencyType CheckCurrencyType(SecureData.CurrencyHolder a_cost)
    {
        // Gold is chosen only when the gold cost is positive and not -9. For example, a gold cost
        // of 5 returns gold, while a gold cost of 0 returns silver.
        if (a_cost.GoldCoins != -9 && a_cost.GoldCoins > 0)
        {
            return SecureData.eCurrencyType.CURRENCY_GOLD_COINS;
        }
        else
            return SecureData.eCurrencyType.CURRENCY_SILVER_COINS;
    }

    /// <summary>
    /// Callback to the popup button
    /// </summary>
    private void OnRefill()
    {
        // Only refreshes the bar; the refill itself is handled outside this method.
        this.m_uiController.UpdateTopBar();
        SetPlayerEnergy();
    }

    private void TimerCountDown()
    {
        // Runs every frame from Update. Only the minutes and seconds components are shown, each
        // padded to two digits. For example, 125 seconds becomes "02:05", and any value other than
        // exactly 0 keeps the timer visible.
        double a_timeRemaining = SecureData.GameManager.Instance.PlayerProfile.GetRefilTimerRemaining();
        TimeSpan time = TimeSpan.FromSeconds(a_timeRemaining);
        if(a_timeRemaining != 0)
        {
            m_energyTimer.enabled = true;
            m_timerSprite.SetActive(true);
            m_energyTimer.text = (time.Minutes > 9 ? time.Minutes.ToString() : "0" + time.Minutes) + ":" + (time.Seconds > 9 ? time.Seconds.ToString() : "0" + time.Seconds);
        }
        else
        {
            m_timerSprite.SetActive(false);
            m_energyTimer.enabled = false;
        }
    }

    /// <summary>
    /// Callback to the popup button
    /// </summary>
    private void OnClose()
    {
    }

    /// <summary>
    /// Stores the currency before opening the popup, so that OnPopupStoreClicked can open the
    /// matching store tab.
    /// </summary>
    public void CreateInsufficientCoinsPopup(SecureData.eCurrencyType a_currencyType)
    {
        m_currencyTypeForPurchasing = a_currencyType;
        InsufficientCurrencyPopup l_warningPopup = (InsufficientCurrencyPopup)m_uiController.PopupManager.CreatePop("InsufficientCurrencyPopup", RG.POPUP.ePopupType.BYUSER, true);
        l_warningPopup.RegisterCallbacks(OnPopupStoreClicked);
    }

    private void OnPopupStoreClicked()
    {
        // The IAP state's tab is chosen before the change to IAP, so the store opens on gold or
        // silver to match the missing currency. Other currency types leave the tab as it was.
        IAPState l_iapState = (IAPState)m_uiController.MenuManager.StateMachine.GetState(eMenuStates.IN_APP_PURCHASE_SERVER);
        switch (m_currencyTypeForPurchasing)
        {
            case eCurrencyType.CURRENCY_GOLD_COINS:
                l_iapState.SelectIAPTab = eIAPTabs.GoldCoins;
                break;
            case eCurrencyType.CURRENCY_SILVER_COINS:
                l_iapState.SelectIAPTab = eIAPTabs.SilverCoins;
                break;
            default:
                break;
        }
        m_uiController.MenuManager.StateMachine.ChangeState((int)MainMenuStateMachine.States.IAP);
    }

    public void SetInboxRewardCount()
    {
        // The badge shown and hidden is the label's parent object. A count of zero or less hides
        // it and clears the text.
        int l_newRewardCount = RGPlugins.InboxSystem.InboxSystem.GetNewRewardCount();
        if (l_newRewardCount > 0)
        {
            m_NewRewardCount.parent.gameObject.SetActive(true);
            m_NewRewardCount.text = l_newRewardCount.ToString();
        }
        else
        {
            m_NewRewardCount.parent.gameObject.SetActive(false);
            m_NewRewardCount.text = string.Empty;
        }
    }

    public void SetSunshine()
    {
        // This requires the current game mode manager to be a LeagueManager; otherwise the cast
        // throws an InvalidCastException. For example, 30 collected out of 120 gives a fill of
        // 0.25 and the text "30/120".
        float l_totalSunshine = (float)m_gameManager.PlayerProfile.SunShine.Collected;
		float l_fillAmount = ((LeagueManager)m_gameManager.CurrentGameModeManager).GetTotalSunShineForLeagues();
        m_hudSunshineFillSprite.fillAmount = l_totalSunshine/ l_fillAmount;
        m_sunshineValue.text = string.Format("{0}/{1}",l_totalSunshine.ToString(), l_fillAmount.ToString());
    }

    public void DisableHudButton(bool _flag)
    {
        // Passes the flag straight to the HUD control, for callers outside this class.
        m_hudControl.DisableHudSetting(_flag);
    }
}
