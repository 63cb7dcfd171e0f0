using System.Collections.Generic;

/// <summary>
/// The states of one fight mode. PopulateMyStateMachine lists them, InitStates makes them and starts
/// in INIT; ChangeState leaves the current state and enters the new one.
/// </summary>
public class InGameStateMachine
{
	InGameFightModeBase m_fightMode;
	List<eInGameStates> m_stateIds = new List<eInGameStates>();
	Dictionary<eInGameStates, InGameStateBase> m_states = new Dictionary<eInGameStates, InGameStateBase>();
	InGameStateBase m_currentState;

	public InGameStateMachine(InGameFightModeBase a_fightMode)
	{
		m_fightMode = a_fightMode;
	}

	public InGameStateBase CurrentState
	{
		get { return m_currentState; }
	}

	public eInGameStates CurrentStateId
	{
		get { return m_currentState.MyStateID; }
	}

	public void PopulateMyStateMachine(params eInGameStates[] a_states)
	{
		m_stateIds.AddRange(a_states);
	}

	/// <summary>
	/// Makes every listed state: the countdown, rip-off and tutorial popup states have their own class.
	/// </summary>
	public void InitStates()
	{
		foreach (eInGameStates l_id in m_stateIds)
		{
			switch (l_id)
			{
				case eInGameStates.COUNTDOWN321:
					m_states[l_id] = new InGameStateCountDown321(l_id, m_fightMode);
					break;
				case eInGameStates.PLAYER1_RIP_OFF_QTE:
					m_states[l_id] = new InGameStatePlayer1RipOff(l_id, m_fightMode);
					break;
				case eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL:
					m_states[l_id] = new InGameStatePlayer1RipOffFail(l_id, m_fightMode);
					break;
				case eInGameStates.FTUE_LUCREZIA_POPUP:
					m_states[l_id] = new InGameStateFtuePopup(l_id, m_fightMode);
					break;
				default:
					m_states[l_id] = new InGameStateBase(l_id, m_fightMode);
					break;
			}
		}
		m_currentState = m_states[eInGameStates.INIT];
	}

	public void ChangeState(eInGameStates a_state)
	{
		m_currentState.OnExit();
		m_currentState = m_states[a_state];
		m_currentState.OnEnter();
	}

	public void OnUpdate()
	{
		m_currentState.OnUpdate();
	}
}
