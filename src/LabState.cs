/*
 * Menu UI state for the lab screen. Init hides the controller, hands the LabController the main
 * menu's top bar and UI controller, then builds the lab's own state machine. Enter works out where
 * "back" should lead, may wire the durability popup's recharge action, registers the lab's top-bar
 * callbacks, replaces the menu's previous state with that back target and shows the lab. Leave
 * reverses this: it hands the top bar back to the main menu, hides 3D objects and resets store
 * entry conditions. OnUpdate maps the Escape key to the lab's Next tab from certain screens.
 */
using UnityEngine;

/// <summary>
/// This script is attached to thr controller of the state
/// </summary>
public class LabState : SecureData.UIStateBase
{

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="a_stateNumber">State number</param>
    /// <param name="a_stateName">State Name</param>
    public LabState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData) : base(a_stateNumber, a_stateName, a_sharedStateData)
    {
    }
    /// <summary>
    /// Destructor
    /// </summary>
    ~LabState()
    {
    }
    /// <summary>
    /// initialisation
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_stateController.SetActive(false);
        ((LabController)m_stateController).TopBarController = ((MainMenuUIController)m_uiController).TopBarController;
        ((LabController)m_stateController).MenuUIController = (MainMenuUIController)m_uiController;
        ((LabController)m_stateController).CreateLabStateMachine();
    }
    /// <summary>
    /// This is a field, so a previous menu state that SetBackStateForLab does not handle keeps the
    /// value from the last entry, or LEAGUE_SELECTION the first time.
    /// </summary>
    SecureData.eMenuStates m_backStateForLab = SecureData.eMenuStates.LEAGUE_SELECTION;
    /// <summary>
    /// entry condition
    /// </summary>
    public override void Enter()
    {
        base.Enter();

        // Must run before OverridePreviousState below, because it reads the real previous state
        // that the override then replaces.
        SetBackStateForLab();
        
        // Read before the override, so the durability check sees the screen the player actually
        // came from.
        SecureData.eMenuStates lPreviousState = (SecureData.eMenuStates)((MainMenuUIController)m_uiController).StateMachine.PreviousState;

        // The recharge action is wired only when the durability check returns true.
        if (((LabController)m_stateController).LabManagerController.EquipmentDurabilityPopupCondition.CheckForInsufficientDurabilityAlertForEquipment(lPreviousState,
                                                                                                                                    (MainMenuUIController)m_uiController) == true)
        {
            
            ((LabController)m_stateController).LabManagerController.EquipmentDurabilityPopupCondition.RechargeClicked = ((LabController)m_stateController).LabManagerController.OnRechargeBattleUseEquipment;
        }

        ((LabController)m_stateController).LabManagerController.SetParentStateMachine(((MainMenuUIController)m_uiController).MenuManager.StateMachine);
        ((LabController)m_stateController).LabManagerController.RegisterTopBarCallbacks();
        ((MainMenuUIController)m_uiController).MenuManager.StateMachine.OverridePreviousState(m_backStateForLab);
        ((LabController)m_stateController).LabManagerController.SetState();
        // The controller is shown only after the lab state has been set.
        m_stateController.SetActive(true);
    }
    /// <summary>
    /// exit condition
    /// </summary>
    public override void Leave()
    {
        base.Leave();
        ((LabController)m_stateController).LabManagerController.UnRegisterTopBarCallbacks();
        ((MainMenuUIController)m_uiController).RegisterTopBarCallBacks();
        ((LabController)m_stateController).Deactivate3DObject();
        ((LabController)m_stateController).LabManagerController.OnLeaveState();
        // Store entry conditions are reset every time the lab is left.
        SecureData.GameManager.Instance.MenuConfigObj.ResetStoreEntryConditions();
    }
    public override void OnUpdate()
    {
        base.OnUpdate();

        // The Escape key is ignored while the zombie store FTUE flag is set.
        if (UnityEngine.Input.GetKeyUp(KeyCode.Escape) && SecureData.GameManager.Instance.ISZombieStoreFTUE == false)
        {
            Debug.Log("BACK KEY PRESSED");
            if (((MainMenuUIController)MenuController).MenuManager.StateMachine.PreviousState == (uint)SecureData.eMenuStates.RESULT ||
                ((MainMenuUIController)MenuController).MenuManager.StateMachine.PreviousState == (uint)SecureData.eMenuStates.PRE_FIGHT)
            {
                Debug.Log("BACK KEY PRESSED");
                Debug.Log("Result prev State..");
                // Back moves to eStoreTab.Next only from a top-level lab view: Zombies on its
                // selection screen, Equipment on its selection screen, or New on its tab screen.
                // On any deeper screen the key does nothing here.
                if ((((LabController)m_stateController).LabManagerController.LabStateMachine.CurrentState == LabManagerController.eLabScreenStates.Zombies
                     && ((LabController)m_stateController).LabManagerController.LabZombieScreenController.ZombieState == LabZombieScreenController.eZombieLabStates.SelectionScreen)
                    || (((LabController)m_stateController).LabManagerController.LabStateMachine.CurrentState == LabManagerController.eLabScreenStates.Equipment
                        && ((LabController)m_stateController).LabManagerController.LabEquipmentScreenController.EquipState == LabEquipmentController.eEquipmentStates.SelectionScreen)
                    || (((LabController)m_stateController).LabManagerController.LabStateMachine.CurrentState == LabManagerController.eLabScreenStates.New
                        && ((LabController)m_stateController).LabManagerController.NewStateController.NewTabState == NewStateController.eNewTabState.NewTabScreen))
                {
                    ((LabController)m_stateController).LabManagerController.ChangeState(eStoreTab.Next);
                }
            }

        }
    }

    /// <summary>
    /// This function sets the return state of middle lab individually.
    /// </summary>
    void SetBackStateForLab()
    {
        //set the back state for lab
        switch ((SecureData.eMenuStates)((MainMenuUIController)m_uiController).MenuManager.StateMachine.PreviousState)
        {            
            // HOME_SCREEN, LEAGUE_SELECTION and PRE_FIGHT map to themselves, while RESULT maps to
            // NONE. Any other state leaves the field unchanged.
            case SecureData.eMenuStates.HOME_SCREEN:
                m_backStateForLab = SecureData.eMenuStates.HOME_SCREEN;
                break;
            case SecureData.eMenuStates.LEAGUE_SELECTION:
                m_backStateForLab = SecureData.eMenuStates.LEAGUE_SELECTION;
                break;
            case SecureData.eMenuStates.PRE_FIGHT:
                m_backStateForLab = SecureData.eMenuStates.PRE_FIGHT;
                break;
            case SecureData.eMenuStates.RESULT:
                m_backStateForLab = SecureData.eMenuStates.NONE;
                break;
        }
    }
}
