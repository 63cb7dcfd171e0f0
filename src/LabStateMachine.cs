using System.Collections.Generic;
using SecureData;
using UnityEngine;

/// <summary>
/// this class keeps track of the current state of the lab the states possible are new,zombies and equipment
/// </summary>
public class LabStateMachine : SecureData.UIStateMachineBase
{

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="a_controller"></param>
    public LabStateMachine(LabManagerController a_controller)
    {

        // Created before the states because each state constructor takes it.
        m_sharedStateData = new CMenuStateMachineSharedStateData(this);

        m_states = new Dictionary<uint, CZF_StateBase>();
        m_states[(uint)LabManagerController.eLabScreenStates.New] = new NewState((uint)LabManagerController.eLabScreenStates.New, LabManagerController.eLabScreenStates.New.ToString(),m_sharedStateData);
        m_states[(uint)LabManagerController.eLabScreenStates.Zombies] = new LabZombieScreenState((uint)LabManagerController.eLabScreenStates.Zombies, LabManagerController.eLabScreenStates.Zombies.ToString(), m_sharedStateData);
        m_states[(uint)LabManagerController.eLabScreenStates.Equipment] = new LabEquipmentStatsState((uint)LabManagerController.eLabScreenStates.Equipment, LabManagerController.eLabScreenStates.Equipment.ToString(), m_sharedStateData);

        InitSharedStateData();

        // Each state gets the manager as its UI controller and the screen controller matching its
        // state number. Screen callbacks go to ChangeState(int), so changes a screen requests also
        // make a placement request.
        foreach (var Item in m_states)
        {
            ((SecureData.UIStateBase)Item.Value).InitUIController(a_controller);
            ((SecureData.UIStateBase)Item.Value).StateController = a_controller.GetScreenController((LabManagerController.eLabScreenStates)Item.Value.StateNumber);
            ((SecureData.UIStateBase)Item.Value).StateController.RegisterCallbacks(ChangeState);
        }
        InitStates();
    }
    /// <summary>
    /// get the current state of the machine
    /// </summary>
    public LabManagerController.eLabScreenStates CurrentState
    {
        get { return (LabManagerController.eLabScreenStates)m_currentState; } 
    }
    /// <summary>
    /// destructor
    /// </summary>
    ~LabStateMachine()
    {
        m_states = null;
        m_sharedStateData = null;
    }
    /// <summary>
    /// Only state values 1, 2 and 3 request placement content. Any other state changes without a
    /// request.
    /// </summary>
    private void OnPlacementEvent(int index)
    {
        switch (index)
        {
            case 1:
            AddPlacement.Instance.ContentRequest("store_new");
                break;
            case 2:
            AddPlacement.Instance.ContentRequest("store_zombie");
                break;
            case 3:
            AddPlacement.Instance.ContentRequest("Store_Weapon");
                break;
        }
     }
    /// <summary>
    /// requests the placement content for the state and changes to it
    /// </summary>
    /// <param name="a_toState"></param>
    public void ChangeState(int a_toState)
    { 
        OnPlacementEvent(a_toState);
        ChangeState((uint)a_toState);
    }
    /// <summary>
    /// to go back to the previous state 
    /// </summary>
    public void ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum a_callbackForStateMachine)
    {
        // Callbacks addressed to other state machines are ignored.
        if (a_callbackForStateMachine == MenuTopBarController.eStateMachineEnum.LabStateMachine)
        {
            ChangeState(PreviousState);
        }
    }
    /// <summary>
    /// overrides the previous state of the current machine
    /// </summary>
    /// <param name="a_toState">state to be changed to</param>
    public void OverridePreviousState(eMenuStates a_toState)
    {
        PreviousState = (uint)a_toState;
    }

    public SecureData.UIStateBase GetState(SecureData.eMenuStates state)
    {
        // The dictionary indexer throws KeyNotFoundException for any value that is not one of the
        // three lab state numbers.
        return (SecureData.UIStateBase)m_states[(uint)state];
    }

    public void RegisterStateChangedDelegate(MyDelegates.DelegateVoid a_delegate)
    {
        m_stateChangeComplete = a_delegate;
    }

    public void ResetStateMachine()
    {
        // Sets both fields to 0 directly, without running Leave or Enter on any state.
        m_currentState = 0;
        m_previousState = 0;
    }
}
