using SecureData;

/// <summary>
/// The state machine of the menu scene: one state per menu screen, keyed by eMenuStates.
/// </summary>
public class MenuStateMachine : UIStateMachineBase
{
	/// <summary>
	/// The screen currently shown; NONE before the first change.
	/// </summary>
	public eMenuStates CurrentState
	{
		get { return (eMenuStates)m_currentState; }
	}

	/// <summary>
	/// Changes to the screen with the given eMenuStates value (the top bar's handler).
	/// </summary>
	public void ChangeState(int a_toState)
	{
		ChangeState((uint)a_toState);
	}

	/// <summary>
	/// Changes to the given screen.
	/// </summary>
	public void ChangeState(eMenuStates a_toState)
	{
		ChangeState((uint)a_toState);
	}

	/// <summary>
	/// Goes back to the previous screen. Back requests meant for another machine are ignored.
	/// </summary>
	public void ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum a_callbackForStateMachine)
	{
		if (a_callbackForStateMachine == MenuTopBarController.eStateMachineEnum.MenuStateMachine)
		{
			ChangeState(PreviousState);
		}
	}

	/// <summary>
	/// Replaces the back target of the current screen.
	/// </summary>
	public void OverridePreviousState(eMenuStates a_toState)
	{
		PreviousState = (uint)a_toState;
	}

	/// <summary>
	/// The state of a screen. The dictionary indexer throws KeyNotFoundException for a screen the
	/// machine does not hold.
	/// </summary>
	public UIStateBase GetState(eMenuStates a_state)
	{
		return (UIStateBase)m_states[(uint)a_state];
	}
}
