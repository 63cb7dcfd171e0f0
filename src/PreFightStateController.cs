using SecureData;
using UnityEngine;

/// <summary>
/// The pre-fight screen's controller in the menu machine: the 3D stage with the player's and the
/// opponent's models, and the screen's transition.
/// </summary>
public class PreFightStateController : UIControllerBase
{
	[SerializeField]
	private GameObject m_3dRoot;

	[SerializeField]
	private Player3DController m_playerController;

	[SerializeField]
	private GameObject m_opponentRoot;

	/// <summary>
	/// The screen's enter transition.
	/// </summary>
	[SerializeField]
	private UIPlayTween m_transitionTween;

	/// <summary>
	/// The player's zombie model.
	/// </summary>
	public Player3DController PlayerController
	{
		get { return m_playerController; }
	}

	public bool Set3DRootActive
	{
		set { m_3dRoot.SetActive(value); }
	}

	public bool PlayerActive
	{
		set { m_playerController.gameObject.SetActive(value); }
	}

	public bool OpponentActive
	{
		set { m_opponentRoot.SetActive(value); }
	}

	/// <summary>
	/// Loads the player's selected zombie and the fight's opponent on the pre-fight stage.
	/// </summary>
	public void LoadPlayerOpponentZombie()
	{
		m_playerController.LoadZombie(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig, eUICharLocation.Prefight);
		m_opponentController.LoadZombie((OpponentZombieConfig)GameManager.Instance.CurrentFightMode.OppZombieConfig, eUICharLocation.Prefight);
	}

	/// <summary>
	/// Plays the screen's enter transition.
	/// </summary>
	public void PlayTransitionAnim()
	{
		m_transitionTween.Play(true);
	}

	#region Pre-fight screen
	[SerializeField]
	private PrefightScreenController m_screenController;

	[SerializeField]
	private Opponent3DController m_opponentController;

	private PreFightUIManager m_uiManager;

	/// <summary>
	/// The screen with both fighters' cards and the Fight button.
	/// </summary>
	public PrefightScreenController ScreenController
	{
		get { return m_screenController; }
	}

	/// <summary>
	/// The opponent's zombie model.
	/// </summary>
	public Opponent3DController OpponentController
	{
		get { return m_opponentController; }
	}

	/// <summary>
	/// The screen's logic, made anew for each fight by CreatePreFightManager.
	/// </summary>
	public PreFightUIManager uiManager
	{
		get { return m_uiManager; }
	}

	/// <summary>
	/// Makes the screen's logic for the current fight, wires the screen's buttons to it and fills
	/// the screen.
	/// </summary>
	public void CreatePreFightManager()
	{
		m_uiManager = new PreFightUIManager(this);
		m_screenController.PreFightUIManager = m_uiManager;
		m_screenController.RegisterCallBackForStoreAndFight(m_uiManager.FightClicked, m_uiManager.StoreClicked, m_uiManager.UpgradeClicked);
		m_screenController.SetScreen((PrefightState)m_stateBase);
	}
	#endregion
}
