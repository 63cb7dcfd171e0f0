using System;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The menu scene's controller. It builds the menu's state machine from the screens the scene
/// holds, opens the screen MenuConfig.StartStateForMenu names, keeps the top bar in step with the
/// current screen, and gives the screens the shared popup manager, voice-overs and lab.
/// </summary>
public class MainMenuUIController : UIManagerControllerBase
{
	/// <summary>
	/// Root object of each screen, indexed by the eMenuStates value; one entry per value, in enum
	/// order. A screen's root carries its UIControllerBase.
	/// </summary>
	[SerializeField]
	private GameObject[] m_menuStateObjects;

	[SerializeField]
	private MenuTopBarController m_topBarController;

	[SerializeField]
	private PopUpManager m_popupManager;

	[SerializeField]
	private VoiceOverHandler m_voiceOverHandler;

	private MenuManager m_menuManager;

	/// <summary>
	/// The screen last given to the top bar.
	/// </summary>
	private eMenuStates m_topBarScreen = eMenuStates.NONE;

	/// <summary>
	/// The wrangler level last shown, so a level-up can be noticed.
	/// </summary>
	private int m_wranglerLevel;

	private Action<PopUp> m_onWranglerLvlUP;

	#region Properties
	/// <summary>
	/// The logic side of the menu, which holds the state machine.
	/// </summary>
	public MenuManager MenuManager
	{
		get { return m_menuManager; }
	}

	/// <summary>
	/// The menu's state machine.
	/// </summary>
	public MenuStateMachine StateMachine
	{
		get { return m_menuManager.StateMachine; }
	}

	/// <summary>
	/// The screen currently shown.
	/// </summary>
	public eMenuStates CurrentMenuState
	{
		get { return StateMachine.CurrentState; }
	}

	public MenuTopBarController TopBarController
	{
		get { return m_topBarController; }
	}

	public PopUpManager PopupManager
	{
		get { return m_popupManager; }
	}

	public VoiceOverHandler VoiceOverHandler
	{
		get { return m_voiceOverHandler; }
	}

	/// <summary>
	/// The lab's manager, from the lab screen's controller.
	/// </summary>
	public LabManagerController LabManagerController
	{
		get { return GetGameObjectForState(eMenuStates.LAB).GetComponent<LabController>().LabManagerController; }
	}

	/// <summary>
	/// Called with the wrangler level-up popup when one opens (a screen uses it to refresh once the
	/// popup closes). Assignment replaces the previous handler.
	/// </summary>
	public Action<PopUp> OnWranglerLvlUP
	{
		set { m_onWranglerLvlUP = value; }
	}
	#endregion

	#region Unity methods
	/// <summary>
	/// The machine is built here, so the screens are ready before any Start or Update reads the
	/// current screen.
	/// </summary>
	private void Awake()
	{
		m_wranglerLevel = (int)GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel;
		m_menuManager = new MenuManager(this);
	}

	/// <summary>
	/// Wires the top bar to the machine, fills it, and opens the start screen with the store
	/// suggestion over it when one applies.
	/// </summary>
	private void Start()
	{
		RegisterTopBarCallBacks();
		StateMachine.ChangeState(GameManager.Instance.MenuConfigObj.StartStateForMenu);
		ShowSuggestion(eMenuStates.LAB);
		UpdateTopBar();
	}

	/// <summary>
	/// Updates the current screen, then shows on the top bar the screen the machine settled on.
	/// The top bar follows once a frame, so a back press handled within one frame is judged on the
	/// screen it was pressed on. A risen wrangler level opens the level-up popup.
	/// </summary>
	private void Update()
	{
		StateMachine.OnUpdate();

		int l_level = (int)GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel;
		if (l_level > m_wranglerLevel)
		{
			ShowWranglerLevelUp();
		}
		m_wranglerLevel = l_level;

		if (CurrentMenuState != m_topBarScreen)
		{
			m_topBarScreen = CurrentMenuState;
			m_topBarController.SetScreenTopBar(m_topBarScreen);
			UpdateTopBar();
		}
	}

	private void OnDestroy()
	{
		if (m_menuManager != null)
		{
			StateMachine.OnDestroy();
		}
	}
	#endregion

	/// <summary>
	/// The root object of a screen, or null when the scene gives none.
	/// </summary>
	public GameObject GetGameObjectForState(eMenuStates a_state)
	{
		if (m_menuStateObjects == null || (int)a_state >= m_menuStateObjects.Length)
		{
			return null;
		}
		return m_menuStateObjects[(int)a_state];
	}

	/// <summary>
	/// Gives the top bar's buttons to the menu machine: a tab changes the screen and back returns
	/// to the previous one. Screens with their own machine (lab, gacha) replace this on entry and
	/// call it again on leaving.
	/// </summary>
	public void RegisterTopBarCallBacks()
	{
		m_topBarController.RegisterCallbacks(StateMachine.ChangeState, StateMachine.ChangeStateToPreviousState);
	}

	/// <summary>
	/// Shows the player's currencies, wrangler level and XP, stars and energy on the top bar.
	/// </summary>
	public void UpdateTopBar()
	{
		PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
		m_topBarController.SetCurrencies(l_profile.Currency, false);
		m_topBarController.SetXP((int)l_profile.WranglerInfo.WranglerLevel, (int)l_profile.XpInfo.XP, l_profile.XpInfo.XPStep);
		m_topBarController.SetStar(l_profile.StarsCollected);
		m_topBarController.SetPlayerEnergy();
	}

	/// <summary>
	/// Opens the wrangler level-up popup, lets it fill itself from the top bar (its SetPopup) and
	/// hands it to the registered level-up handler.
	/// </summary>
	private void ShowWranglerLevelUp()
	{
		PopUp l_popup = m_popupManager.CreatePop(StringIdentifier.POPUP_WRANG_LVL_UP, ePopupType.BYGAME, true);
		((WranglerLvlUpPopupController)l_popup).SetPopup(m_topBarController);
		if (m_onWranglerLvlUP != null)
		{
			m_onWranglerLvlUP(l_popup);
		}
	}

	/// <summary>
	/// Opens the store suggestion popup when one applies (after a lost fight); its buttons then go on
	/// to a_nextState, the lab where "Take me there" sends the player.
	/// </summary>
	private void ShowSuggestion(eMenuStates a_nextState)
	{
		SuggestionInfo l_suggestion = GameManager.Instance.SuggSysMgr.GetSuggestion();
		if (l_suggestion == null)
		{
			return;
		}
		SuggestionPopupController l_popup = (SuggestionPopupController)m_popupManager.CreatePop(StringIdentifier.POPUP_STORE_SUGGESTION, ePopupType.BYGAME, true);
		l_popup.SetPopup(this, l_suggestion, a_nextState);
	}
}
