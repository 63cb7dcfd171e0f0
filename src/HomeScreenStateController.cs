/*
 * Drives the home screen: the redeem, game services and gacha button handlers, plus the show and
 * hide steps that HomeScreenState calls on Enter and Leave. StartConditions turns on the player
 * model, the 3D root and the rotation object, and copies the selected zombie into the menu config.
 * EndConditions unloads and hides them again. State changes go through the owning
 * HomeScreenState's MenuController, cast to MainMenuUIController.
 */
using RGPlugins;
using UnityEngine;
using RG.POPUP;
using SecureData;

public class HomeScreenStateController : UIControllerBase
{
	//Class object that controller the zombie animation and state
	public Player3DController m_playerController;

	[SerializeField]
	GameObject m_3dRoot;

    [SerializeField]
    GameObject m_storeBtn;

    [SerializeField]
    GameObject m_upgradeBtn;

    [SerializeField]
    private LimitedTimeDealController m_limitedTimeDealManager;

    public GameObject m_charRotObject;

    [SerializeField]
    GameObject m_RedeemBtn;

    [SerializeField]
    GameObject m_gameServices;

    PopUpManager m_popUpManager;

    public bool Set3DRootActive { set { m_3dRoot.SetActive(value); }}

	void Start()
	{
		// The redeem handler is added with +=. The game services handler below is assigned with =,
		// which replaces any listener already on that button.
		UIEventListener.Get(m_RedeemBtn).onClick += RedeemBtnClick;
        UIEventListener.Get(m_gameServices).onClick = OnGameServices;

    }

    /// <summary>
    /// A user who is not signed in gets a Google sign-in instead of the popup. The PopUpManager is
    /// found by object name only on first use and then cached.
    /// </summary>
    void OnGameServices(GameObject _obj)
    {      
        if (!GameServices.Instance.IsUserAuthenticated)
        {
            GameServices.Instance.GoogleLogIn();
        }
        else
        {
            if (m_popUpManager == null)
            {
                m_popUpManager = GameObject.Find("PopUpManager").GetComponent<PopUpManager>();
                }

            GoogleServices goServices = m_popUpManager.CreatePop("GoogleService", ePopupType.BYUSER, true) as GoogleServices; 
            AnalyticsEventHandler.MainMenu(SecureData.eMenuStates.SETTINGS, "Game_Services");
        }
        }


    #region UIControllerBase Implementation
    public override void OnUpdate(float factor, bool isFinished)
	{
		//Update the Transition in an out based n this
	}
	public override void OnEnterAnimationStart()
	{
		//Optional
	}
	public override void OnEnterAnimationEnd()
	{
		//Optional
	}
	public override void OnLeaveAnimationStart()
	{
		//Optional
	}
	public override void OnLeaveAnimationEnd()
	{
		//Optional
	}
	#endregion
	
	void test()
	{

    }

    #region UIEventSystem
    /// <summary>
    /// Switches to the GACHA state through the shared menu state machine.
    /// </summary>
    public void OnClick_Gacha()
	{
		((MainMenuUIController)((HomeScreenState)m_stateBase).MenuController).StateMachine.ChangeState((uint)(GenericConstants.eGameStates.GACHA));
    }
    #endregion

    #region Helper functions
    public void StartConditions()
    {
        // The redeem button is hidden unless the remote variable is exactly 1, and nothing in this
        // class turns it back on.
        int showPromo = PluginsManager.GetVariableValue<int>("EnablePromoRedeem");

        if (showPromo != 1)
            m_RedeemBtn.SetActive(false);

        ((MainMenuUIController)((HomeScreenState)m_stateBase).MenuController).StateMachine.PreviousState = (uint)(GenericConstants.eGameStates.NONE);

        // Records the selected zombie's key and config so the store can highlight it.
        GameManager.Instance.MenuConfigObj.ZombieKeyToBeHightlightdInStore = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key;
        GameManager.Instance.MenuConfigObj.m_selectedZombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
       
        m_playerController.gameObject.SetActive(true);
                
        Set3DRootActive = true;
       
        // The deal offer is checked only once the second fight of the first game mode is finished,
        // so both indexes must exist in those lists.
        if (GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1].IsFinished)
            m_limitedTimeDealManager.CheckForTheOffer();
        else
            Debug.LogError("  don't start the one time deal");


        m_charRotObject.SetActive(true);
    }

    /// <summary>
    /// Reverses StartConditions, and the player controller unloads its models before its object is
    /// hidden.
    /// </summary>
    public void EndConditions()
    {
        m_playerController.UnloadAll();

        m_playerController.gameObject.SetActive(false);
        Set3DRootActive = false;

        m_charRotObject.SetActive(false);
    }

	public void LoadPlayerZombie()
	{
			m_playerController.LoadZombie(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig, eUICharLocation.HomeScreen);

    }

    /// <summary>
    /// Switches to the REDEEM state, then logs an analytics event for the home screen.
    /// </summary>
    private void RedeemBtnClick(GameObject obj)
    {
        Debug.LogError("==RedeemBtnClick ==");
        ((MainMenuUIController)((HomeScreenState)m_stateBase).MenuController).StateMachine.ChangeState((uint)(GenericConstants.eGameStates.REDEEM));
        AnalyticsEventHandler.Home (eMenuStates.HOME_SCREEN, "RedeemRewards");

    }
    #endregion

}
