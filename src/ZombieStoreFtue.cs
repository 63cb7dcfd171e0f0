/*
 * Coordinates the zombie store tutorial. It reads the saved step from FtuePrefData, gates the
 * store tabs, HUD tabs and call-to-action markers, and hands control to the store, upgrade, weapon
 * or armor tutorial manager for that step. SetCurrentState is the entry point; it is called again
 * when the top bar returns to the selection screen or when the health upgrade callback fires.
 * m_IsLock keeps the weapon and armor steps from starting twice and blocks the back-button path
 * while it is set. ResetAll undoes the tab locks that a weapon or armor step applies.
 */
using UnityEngine;
using I2.Loc;
using SecureData;

public class ZombieStoreFtue : MonoBehaviour
{
    [SerializeField]
    private MenuFTUEManager m_menuFtueMag;
    [SerializeField]
    private GameObject m_ZombieNewButton;
    [SerializeField]
    private GameObject m_ZombieButton;
    [SerializeField]
    private GameObject m_ZombieWeaponButton;
    [SerializeField]
    private GameObject m_ZombieArmorButton;
    [SerializeField]
    private ZombieStoreFtueManager m_zombieStoreFtue;
    [SerializeField]
    private ZombieWeaponFtueManager m_zombieWeaponFtue;
    [SerializeField]
    private ZombieArmorFtueManager m_zombieArmorFtue;
    [SerializeField]
    private ZombieUpGradeFtueManager m_zombieUpGradeFtue;
    [SerializeField]
    private LabEquipmentController m_TopBarControl;
    [SerializeField]
    private LabZombieHealthUpgradeController m_ZombieHealth;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_Achivement;
    [SerializeField]
    private GameObject m_profile;
    [SerializeField]
    private GameObject m_iapStore;
    [SerializeField]
    private GameObject m_inbox;
    [SerializeField]
    private GameObject m_BackButton;
    [SerializeField]
    private CallToAction m_BackButtonCallToAction;
    [SerializeField]
    private GameObject m_NextButton;
    [SerializeField]
    private CallToAction m_NextButtonCallToAction;
    [SerializeField]
    private BoxCollider[] m_disableIconButton;
    [SerializeField]
    private CallToAction m_weaponCall;
    [SerializeField]
    private CallToAction m_armorCall;
    [SerializeField]
    private GameObject m_packSellObj;

    /// <summary>
    /// Snapshot of the saved step, taken at the start of SetCurrentState. OnButtonSet compares
    /// against it, so it must be set before that call.
    /// </summary>
    private ZombieStoreFtueState m_currentStoreState;
    private FtuePrefightDataManager m_ftuePreFightData;
    /// <summary>
    /// Set when a weapon or armor step starts. While it is true, SetCurrentState skips both of
    /// those steps and onChangeState ignores back-button returns.
    /// </summary>
    private bool m_IsLock;

	// Use this for initialization
	void Start () {
        // Lets the menu manager hide the back call-to-action marker; this handler leaves the back
        // button itself as it is.
        m_menuFtueMag.OnBackCallFtue += OnDeactiveBackCallToAction;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so back-button returns are handled only while
        // this object is enabled.
        m_TopBarControl.OnClickBackButton += onChangeState;
        // The health upgrade callback is installed only while the upgrade tutorial is pending.
        // OnHealthUpGrade clears it after one use.
        if (GameManager.Instance.ISZombieUpGradeFTUE)
        {
            m_ZombieHealth.ZombieFtueHealthUpGrade = OnHealthUpGrade;
        }
    }

    void OnDisable()
    {
        m_TopBarControl.OnClickBackButton -= onChangeState;
    }

    void OnDestroy()
    {
        
    }

    #region Public Properties

    /// <summary>
    /// Setting this to false lets SetCurrentState start a weapon or armor step again.
    /// </summary>
    public bool ISLock
    {
        get { return m_IsLock; }
        set { m_IsLock = value; }
    }

    public MenuFTUEManager MenuFTUEManagerRef
    {
        get { return m_menuFtueMag; }
    }

    #endregion

    #region Private Methods

    void OnDeactiveBackCallToAction()
    {
        OnBackCalltoAction(false);
    }

    /// <summary>
    /// Raises the health up grade event.
    /// </summary>
    private void OnHealthUpGrade()
    {
        // Persists the upgrade step and its buy sub-step before SetCurrentState reads them, so the
        // switch there lands on ZOMBIE_UPGRADE.
        GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.ZOMBIE_UPGRADE;
        GameManager.Instance.MyFtueManager.FtuePrefData.CurrentZombieUpgradeState = ZombieUpGradeStae.UPGRADE_BUY;
        m_zombieUpGradeFtue.m_isSelfUpgrade = true;
        SetCurrentState();
        // Cleared after the first upgrade so that later health upgrades do not restart the
        // tutorial.
        m_ZombieHealth.ZombieFtueHealthUpGrade = null;
    }

    /// <summary>
    /// Raises the click back event.
    /// </summary>
    private void onChangeState(LabEquipmentController.eEquipmentStates _tab)
    {
        // Only a return to the selection screen is considered. For example, with the weapon
        // tutorial pending, the Weapons tab selected, no lock and purchasable items shown, the
        // saved step becomes ZOMBIE_WEAPONE and SetCurrentState starts it.
        if (_tab == LabEquipmentController.eEquipmentStates.SelectionScreen)
        {
            if (!m_IsLock && GameManager.Instance.MenuConfigObj.m_purchaseDisplay == eStorePurchaseStatus.ITEMS_TO_PURCHASE)
            {
                if (GameManager.Instance.ISZombieWeaponFTUE && m_menuFtueMag.GetLabManager.LabManager.SelectedTab == eStoreTab.Weapons)
                {
                    GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.ZOMBIE_WEAPONE;
                    SetCurrentState();
                }
                else if (GameManager.Instance.ISZombieArmorFTUE && m_menuFtueMag.GetLabManager.LabManager.SelectedTab == eStoreTab.Armors)
                {
                    GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.ZOMBIE_ARMOR;
                    SetCurrentState();
                }
            }
        }
    }

    /// <summary>
    /// Raises the button set event.
    /// </summary>
    /// <param name="_LeageMode">League mode.</param>
    void OnButtonSet(LeagueMode _LeageMode)
    {
        // Without the armor/weapon prerequisite flag, both tabs are disabled and their markers
        // hidden, whatever tutorial is pending.
        if (!GameManager.Instance.MyFtueManager.FtuePrefData.SetGetArmorWeaponPre)
        {
            ButtonEnabled(m_ZombieArmorButton, false);
            ButtonEnabled(m_ZombieWeaponButton, false);
            OnCallToActionEnabled(m_weaponCall, false);
            OnCallToActionEnabled(m_armorCall, false);
        }
        else
        {
            // A pending armor tutorial that is not the current step unlocks the armor tab. Its
            // marker shows only while the store displays items to purchase. The weapon block below
            // follows the same rule.
            if (GameManager.Instance.ISZombieArmorFTUE && m_currentStoreState != ZombieStoreFtueState.ZOMBIE_ARMOR)
            {
                if (GameManager.Instance.MenuConfigObj.m_purchaseDisplay == eStorePurchaseStatus.ITEMS_TO_PURCHASE)
                {
                    OnCallToActionEnabled(m_armorCall, GameManager.Instance.ISZombieArmorFTUE);
                }
                else
                {
                    OnCallToActionEnabled(m_armorCall, false);
                }
                ButtonEnabled(m_ZombieArmorButton, true);
            }

            if (GameManager.Instance.ISZombieWeaponFTUE && m_currentStoreState != ZombieStoreFtueState.ZOMBIE_WEAPONE)
            {
                if (GameManager.Instance.MenuConfigObj.m_purchaseDisplay == eStorePurchaseStatus.ITEMS_TO_PURCHASE)
                {
                    OnCallToActionEnabled(m_weaponCall, GameManager.Instance.ISZombieWeaponFTUE);
                }
                else
                {
                    OnCallToActionEnabled(m_weaponCall, false);
                }
                ButtonEnabled(m_ZombieWeaponButton, true);
            }
        }
    }

    /// <summary>
    /// Raises the call to action enabled event.
    /// </summary>
    /// <param name="_cat">Cat.</param>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    void OnCallToActionEnabled(CallToAction _cat, bool _flag)
    {
        // Sets the marker's start flag and its active state together, so after this call the
        // marker runs exactly when it is visible.
        _cat.StartCallToAction = _flag;
        _cat.gameObject.SetActive(_flag);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Sets the state of the current.
    /// </summary>
    public void SetCurrentState()
    {
        // The saved step decides which branch runs below. The object is activated even when no
        // branch matches.
        m_currentStoreState = GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState;

        gameObject.SetActive(true);

        if (m_ftuePreFightData == null)
        {
            m_ftuePreFightData = new FtuePrefightDataManager();
        }
        LeagueManager _LeagueMgr = GameManager.Instance.GameModeManagersList[eGameMode.LEAGUE] as LeagueManager;
        LeagueMode _leagueMode = _LeagueMgr.GetLeague("league_1");
        // OnButtonSet runs before the switch, so the weapon and armor branches can override the
        // tab states it sets.
        OnButtonSet(_leagueMode);
        switch (m_currentStoreState)
        {
            case ZombieStoreFtueState.ZOMBIE_STORE:
                {
                    if (GameManager.Instance.ISZombieStoreFTUE)
                    {
                        ButtonEnabled(m_ZombieNewButton, false);
                        // A zero-delay Invoke defers locking the zombie cards instead of doing it
                        // within this call. The name string must match ZombieCardColider.
                        Invoke("ZombieCardColider", 0.0f);
                        m_zombieStoreFtue.SetPhaseToCurrent();
                    }
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_UPGRADE:
                {
                    if (GameManager.Instance.ISZombieUpGradeFTUE)
                    {
                        Invoke("ZombieCardColider", 0.0f);
                        m_zombieUpGradeFtue.PhaseStart();
                    }
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_WEAPONE:
                {
                    // The lock makes this branch run once: a second call while m_IsLock is true
                    // does nothing. The armor tab, the other zombie tabs and both markers are
                    // disabled, so only the weapon flow stays reachable.
                    if (m_zombieWeaponFtue != null && GameManager.Instance.ISZombieWeaponFTUE && !m_IsLock)
                    {
                        m_IsLock = true;
                        Invoke("ZombieCardColider", 0.0f);
                        ButtonEnabled(m_ZombieNewButton, false);
                        ButtonEnabled(m_ZombieArmorButton, false);
                        ButtonEnabled(m_ZombieButton, false);
                        OnCallToActionEnabled(m_weaponCall, false);
                        OnCallToActionEnabled(m_armorCall, false);
                        m_zombieWeaponFtue.SetPhaseToCurrent();
                    }
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_ARMOR:
                {
                    // Mirrors the weapon branch, with the weapon tab disabled instead of the armor
                    // tab.
                    if (m_zombieArmorFtue != null && GameManager.Instance.ISZombieArmorFTUE && !m_IsLock)
                    {
                        m_IsLock = true;
                        Invoke("ZombieCardColider", 0.0f);
                        ButtonEnabled(m_ZombieNewButton, false);
                        ButtonEnabled(m_ZombieWeaponButton, false);
                        ButtonEnabled(m_ZombieButton, false);
                        OnCallToActionEnabled(m_weaponCall, false);
                        OnCallToActionEnabled(m_armorCall, false);
                        m_zombieArmorFtue.SetPhaseToCurrent();
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Zombies the card collider.
    /// </summary>
    private void ZombieCardColider()
    {
        DisableZombieCardCollider(true);
    }

    /// <summary>
    /// Disables the zombie card collider.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void DisableZombieCardCollider(bool _flag = true)
    {
        // Walks every child currently in the grid. With _flag true, each card shows its disabled
        // background and its collider is turned off; false reverses both. A child missing either
        // component is skipped for that part only.
        for (int i = 0; i < m_grid.transform.childCount; i++)
        {
            GameObject _obj = m_grid.transform.GetChild(i).gameObject;
            LabZombieItemStructure _iconStructure = _obj.GetComponent<LabZombieItemStructure>();
            if (_iconStructure != null)
            {
                _iconStructure.DisabledBg = _flag;
            }
            BoxCollider _collider = _obj.GetComponent<BoxCollider>();
            if (_collider != null)
            {
                _collider.enabled = !_flag;
            }
        }
    }

    /// <summary>
    /// Resets all.
    /// </summary>
    /// <param name="_state">State.</param>
    public void ResetAll(ZombieStoreFtueState _state)
    {
        // Re-enables the three tabs that the matching branch of SetCurrentState disabled. The
        // store and upgrade steps lock no tabs there, so they have nothing to undo. Markers and
        // m_IsLock are not restored by this method.
        switch (_state)
        {
            case ZombieStoreFtueState.ZOMBIE_STORE:
                {
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_UPGRADE:
                {
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_WEAPONE:
                {
                    ButtonEnabled(m_ZombieButton, true);
                    ButtonEnabled(m_ZombieNewButton, true);
                    ButtonEnabled(m_ZombieArmorButton, true);
                }
                break;
            case ZombieStoreFtueState.ZOMBIE_ARMOR:
                {
                    ButtonEnabled(m_ZombieButton, true);
                    ButtonEnabled(m_ZombieNewButton, true);
                    ButtonEnabled(m_ZombieWeaponButton, true);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Buttons the enabled.
    /// </summary>
    /// <param name="_obj">_obj.</param>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void ButtonEnabled(GameObject _obj, bool _flag)
    {
        // The collider is optional, but _obj must carry a TabButton, since its tint is set without
        // a null check.
        BoxCollider m_Collider = _obj.GetComponent<BoxCollider>();

        if (m_Collider != null)
        {
            m_Collider.enabled = _flag;
        }

        TabButton _icon = _obj.GetComponent<TabButton>();
        _icon.SetDisableColor(!_flag);
        LabTabButton _Labicon = _icon as LabTabButton;
        // The pack discount object follows the pack tab only while a zombie discount is owned.
        // With a count of zero, it is left as it is.
        if (_Labicon != null && _Labicon.StoreTab == eStoreTab.Pack && GameManager.Instance.PlayerProfile.Inventory.ZombieDiscountCount > 0)
        {
            m_packSellObj.SetActive(_flag);
        }
    }

    /// <summary>
    /// Hud buttons the specified _flag.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void OnHudButton(bool _flag, bool _storeFlag = false)
    {
        // Achievements and inbox follow _flag directly. The profile tab is re-enabled after half a
        // second but disabled at once. The IAP store is enabled only when both arguments are true;
        // for example, (true, false) leaves it disabled.
        HudTab(m_Achivement, _flag);
        HudTab(m_inbox, _flag);
        if (_flag)
        {
            Invoke("profileBtn", 0.5f);
        }
        else
        {
            HudTab(m_profile, _flag);
        }
        if (!_storeFlag)
        {
            HudTab(m_iapStore, false);
        }
        else
        {
            HudTab(m_iapStore, _flag);
        }
    }

    /// <summary>
    /// Invoke looks this method up by name, so it must keep the name profileBtn.
    /// </summary>
    void profileBtn()
    {
        HudTab(m_profile, true);
    }

    /// <summary>
    /// Huds the tab.
    /// </summary>
    /// <param name="_obj">_obj.</param>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    private void HudTab(GameObject _obj, bool _flag)
    {
        // Both components are optional here, so HUD objects lacking either one are skipped for
        // that part.
        BoxCollider m_Collider = _obj.GetComponent<BoxCollider>();
        if (m_Collider != null)
        {
            m_Collider.enabled = _flag;
        }
        HudTabButton m_HudTabButton = _obj.GetComponent<HudTabButton>();
        if (m_HudTabButton != null)
        {
            m_HudTabButton.SetDisableColor(!_flag);
        }
    }

    /// <summary>
    /// Enables the store tab button.
    /// </summary>
    /// <param name="_obj">_obj.</param>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    private void OnStoreTabButtonEnable(GameObject _obj, CallToAction _cta, bool _flag)
    {
        BoxCollider m_Collider = _obj.GetComponent<BoxCollider>();

        if (m_Collider != null)
        {
            m_Collider.enabled = _flag;
        }

        if (_cta != null)
        {
            _cta.gameObject.SetActive(_flag);
            _cta.StartCallToAction = _flag;
        }

        // The tint always comes from m_NextButton's LabTabButton rather than from _obj. The shown
        // callers both pass m_NextButton, which must carry that component.
        LabTabButton m_LabTabButton = m_NextButton.GetComponent<LabTabButton>();
        m_LabTabButton.SetDisableColor(!_flag);
    }

    /// <summary>
    /// Raises the next clicked event.
    /// </summary>
    /// <param name="a_obj">A object.</param>
    void OnNextClicked(GameObject a_obj)
    {
        AnalyticsEventHandler.FtueSingle("ZombieBoughtNext");
        // Unsubscribing here means the analytics event is sent once for each subscription made in
        // OnNextCalltoAction.
        UIEventListener.Get(m_NextButton).onClick -= OnNextClicked;
    }

    /// <summary>
    /// Ons the next call to action.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void OnNextCalltoAction(bool _flag)
    {
        if (_flag)
        {
            // When the next button is hidden, the back button and its marker are shown instead,
            // and no click handler is added.
            if (m_NextButton.activeSelf == true)
            {
                OnStoreTabButtonEnable(m_NextButton, m_NextButtonCallToAction, _flag);
                UIEventListener.Get(m_NextButton).onClick += OnNextClicked;
            }
            else
            {
                OnHudBackButtonEnabled(true);
            }
        }
        else
        {
            OnStoreTabButtonEnable(m_NextButton, m_NextButtonCallToAction, _flag);
        }
    }

    /// <summary>
    /// Ons the hud back button enabled.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void OnHudBackButtonEnabled(bool _flag)
    {
        m_BackButton.SetActive(_flag);
        OnBackCalltoAction(_flag);
    }

    /// <summary>
    /// Ons the back call to action.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    private void OnBackCalltoAction(bool _flag)
    {
        // The back marker is optional; without it, only the back button's active state changes.
        if (m_BackButtonCallToAction != null)
        {
            m_BackButtonCallToAction.gameObject.SetActive(_flag);
            m_BackButtonCallToAction.StartCallToAction = _flag;
        }
    }

    /// <summary>
    /// Raises the enable zombie icon event.
    /// </summary>
    /// <param name="_flag">If set to <c>true</c> _flag.</param>
    public void OnEnableZombieIcon(bool _flag)
    {
        // Sets every collider in the configured list; an empty array does nothing.
        for (int i = 0; i < m_disableIconButton.Length; i++)
        {
            m_disableIconButton[i].enabled = _flag;
        }
    }

    #endregion
}
