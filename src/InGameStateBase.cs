/// <summary>
/// One state of a fight mode's state machine. The plain state only names where the fight is; the
/// countdown and rip-off states run their own steps on entry and each frame.
/// </summary>
public class InGameStateBase
{
	protected InGameFightModeBase m_fightMode;
	eInGameStates m_stateId;

	public InGameStateBase(eInGameStates a_stateId, InGameFightModeBase a_fightMode)
	{
		m_stateId = a_stateId;
		m_fightMode = a_fightMode;
	}

	public eInGameStates MyStateID
	{
		get { return m_stateId; }
	}

	protected LevelController LvlController
	{
		get { return m_fightMode.LvlController; }
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}

	public virtual void OnUpdate()
	{
	}
}
