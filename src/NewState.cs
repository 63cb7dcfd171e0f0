/// <summary>
/// The lab's New tab as a state of LabStateMachine. Entering shows its controller and leaving
/// hides it.
/// </summary>
public class NewState : SecureData.UIStateBase
{
    public NewState(uint a_stateNumber, string a_stateName, CMenuStateMachineSharedStateData a_sharedStateData)
        : base(a_stateNumber, a_stateName, a_sharedStateData)
    {
    }
}
