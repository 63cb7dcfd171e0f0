using SecureData;

/// <summary>
/// The logic side of the main menu: its state machine and the menu-wide rules the screens share.
/// </summary>
public class MenuManager : UIManagerbase
{
	private MenuStateMachine m_stateMachine;

	/// <summary>
	/// Builds the menu's state machine.
	/// </summary>
	public MenuManager(MainMenuUIController a_controller)
	{
		m_stateMachine = new MainMenuStateMachine(a_controller);
	}

	/// <summary>
	/// The menu's state machine.
	/// </summary>
	public MenuStateMachine StateMachine
	{
		get { return m_stateMachine; }
	}

	/// <summary>
	/// Ends a try-out: the zombie the player had selected before the try-out fight is selected
	/// again and saved. Nothing changes when no try-out is pending.
	/// </summary>
	public void SetEquippedZombieConfigBackOnTryOut()
	{
		ZombieConfigManager l_configMgr = GameManager.Instance.PlayerProfile.ZombieConfigMgr;
		if (l_configMgr.TemporaryZombieConfig == null)
		{
			return;
		}
		l_configMgr.SelectedZombieConfig = (PlayerZombieConfig)l_configMgr.TemporaryZombieConfig;
		l_configMgr.TemporaryZombieConfig = null;
		l_configMgr.SaveSelectedZombie();
	}
}
