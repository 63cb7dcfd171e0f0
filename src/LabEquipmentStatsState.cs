/// <summary>
/// The lab's weapons and armor tabs as a state of LabStateMachine. Its controller is the
/// LabEquipmentController.
/// </summary>
public class LabEquipmentStatsState : SecureData.UIStateBase
{
    /// <summary>
    /// Set on Enter. The sub-screen is shown on the next update, once the lab has stored the
    /// sub-screen to open (LabManagerController.MoveDirectToSubStates runs after Enter).
    /// </summary>
    private bool m_isToSetScreen;

    public LabEquipmentStatsState(uint a_stateNumber, string a_stateName, CMenuStateMachineSharedStateData a_sharedStateData)
        : base(a_stateNumber, a_stateName, a_sharedStateData)
    {
    }

    public override void Enter()
    {
        base.Enter();
        ((LabEquipmentController)m_stateController).LabMgrController = (LabManagerController)m_uiController;
        m_isToSetScreen = true;
    }

    public override void Leave()
    {
        m_isToSetScreen = false;
        base.Leave();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (m_isToSetScreen)
        {
            m_isToSetScreen = false;
            ((LabEquipmentController)m_stateController).SetInitialState();
        }
    }
}
