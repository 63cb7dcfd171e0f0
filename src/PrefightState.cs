using SecureData;

/// <summary>
/// Prefight stage state. On entering, it loads and shows both fighters. On leaving, it hides and
/// unloads them.
/// </summary>
public class PrefightState : SecureData.UIStateBase
{
	/// <summary>
	/// Whether the player has come into this state from result scene or not
	/// </summary>
	private bool m_isComingFromResult;

	/// <summary>
	/// Initializes a new instance of the <see cref="PrefightState"/> class.
	/// </summary>
	/// <param name="a_stateNumber">A_state number.</param>
	/// <param name="a_stateName">A_state name.</param>
	/// <param name="a_sharedStateData">A_shared state data.</param>
	public PrefightState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData) : base(a_stateNumber, a_stateName, a_sharedStateData)
	{
	}

	/// <summary>
	/// Gets a value indicating whether player has come into this state from result scene.
	/// </summary>
	/// <value><c>true</c> if player has comes from result scene; otherwise, <c>false</c>.</value>
	public bool ComingFromResult
	{
		get
		{
			return m_isComingFromResult;
		}
	}

	/// <summary>
	/// Finalizes an instance of the <see cref="PrefightState"/> class.
	/// </summary>
	~PrefightState() {}
	
	/// <summary>
	/// Init this instance and cache all required compos
	/// </summary>
	public override void Init()
	{
		// The controller starts inactive after Init.
		m_stateController.SetActive(false);
	}

	/// <summary>
	/// Ons the enter state and load 3D Assets.
	/// </summary>
	public override void Enter()
	{
		GameManager.Instance.CurrentFightMode.LoadOpponentConfiguration();
		// This must run before OverridePreviousState below. Otherwise PreviousState would always
		// read LEAGUE_SELECTION and ComingFromResult would never be true.
		if(((MainMenuUIController)m_uiController).MenuManager.StateMachine.PreviousState == (uint)eMenuStates.RESULT_NEW)
		{
			m_isComingFromResult = true;
		}
		else
		{
			m_isComingFromResult = false;
		}
		((MainMenuUIController)m_uiController).MenuManager.StateMachine.OverridePreviousState(eMenuStates.LEAGUE_SELECTION);
		((PreFightStateController)m_stateController).LoadPlayerOpponentZombie();
		((PreFightStateController)m_stateController).CreatePreFightManager();
		((PreFightStateController)m_stateController).uiManager.UnequipEquipmentOnZeroDurability();
		((PreFightStateController)m_stateController).Set3DRootActive = true;
		((PreFightStateController)m_stateController).PlayerActive = true;
		((PreFightStateController)m_stateController).OpponentActive = true;
		((PreFightStateController)m_stateController).PlayTransitionAnim();
		// base.Enter runs only after the fighters and transition are set up.
		base.Enter();
	}

	/// <summary>
	/// Ons the leave state and unload all 3D Assets
	/// </summary>
	public override void Leave()
	{
		// base.Leave runs first, and then the 3D root and both fighters are hidden and unloaded.
		base.Leave();
		((PreFightStateController)m_stateController).Set3DRootActive = false;
		((PreFightStateController)m_stateController).PlayerActive = false;
		((PreFightStateController)m_stateController).OpponentActive = false;
		((PreFightStateController)m_stateController).PlayerController.UnloadAll();
		((PreFightStateController)m_stateController).OpponentController.UnloadAll();
		((PreFightStateController)m_stateController).ScreenController.RemoveTimerCallBack();
	}
}
