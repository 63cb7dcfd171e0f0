using SecureData;

/// <summary>
/// Shared state data of a menu state machine (the main menu's or the lab's).
/// </summary>
public class CMenuStateMachineSharedStateData : CZF_SharedStateData
{
	/// <summary>
	/// Created by the machine before its states, since each state constructor takes it.
	/// </summary>
	public CMenuStateMachineSharedStateData(UIStateMachineBase a_stateMachine)
	{
	}
}
