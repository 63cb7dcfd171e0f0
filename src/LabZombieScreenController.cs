using SecureData;
using UnityEngine;

/// <summary>
/// Switches the lab's zombie tab between the selection screen and the stats screen.
/// m_zombieScreens index 0 is the selection screen and index 1 the stats screen, matching the enum
/// values. The stats screen shows the zombie on screen on the 3D stage.
/// </summary>
public class LabZombieScreenController : UIControllerBase
{
    #region DataTypes

    public enum eZombieLabStates
    {
        SelectionScreen,
        StatsScreen,

        Max
    }

    #endregion

    #region Members


    [SerializeField]
    private GameObject[] m_zombieScreens;

    [SerializeField]
    private LabManagerController m_labMgrController = null;

    [SerializeField]
    private PreFightStateController m_zombieStatsController = null;

    [SerializeField]
    private LabSelectionScreenController m_selectionScreenController = null;

    [SerializeField]
    private LabZombieStatsController m_statsScreenController = null;

    private eZombieLabStates m_currentZombieState;

    #endregion Members

    #region Properties

    public LabManagerController LabMgrController
    {
        set { m_labMgrController = value; }
    }

    /// <summary>
    /// The screen shown, or to be shown by the next SetInitialState.
    /// </summary>
    public eZombieLabStates ZombieState
    {
        get { return m_currentZombieState; }
        set { m_currentZombieState = value; }
    }

    /// <summary>
    /// The 3D stage of the stats screen.
    /// </summary>
    public PreFightStateController ZombieStatsController
    {
        get { return m_zombieStatsController; }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Hides the screen shown and shows a_newState's. The stats screen loads
    /// LabManager.SelectedZombieConfigOnScreen on the stage, so that must be set first.
    /// </summary>
    public void ChangeState(eZombieLabStates a_newState)
    {
        if (m_currentZombieState != eZombieLabStates.Max)
        {
            m_zombieScreens[(int)m_currentZombieState].SetActive(false);
        }

        m_currentZombieState = a_newState;
        m_zombieScreens[(int)a_newState].SetActive(true);

        if (a_newState == eZombieLabStates.SelectionScreen)
        {
            // The controller must be assigned before SetZombieScreen builds the cards.
            m_selectionScreenController.SetSelectionTab(true);
            m_selectionScreenController.LabController = m_labMgrController;
            m_selectionScreenController.SetZombieScreen();
        }
        else if (a_newState == eZombieLabStates.StatsScreen)
        {
            m_zombieStatsController.Set3DRootActive = true;
            m_zombieStatsController.PlayerController.LoadZombie(m_labMgrController.LabManager.SelectedZombieConfigOnScreen, eUICharLocation.Store);
            m_statsScreenController.LabController = m_labMgrController;
            m_statsScreenController.SetScreen();
        }
    }

    /// <summary>
    /// Cleans up the screen shown before the tab or the lab is left.
    /// </summary>
    public void LeaveState()
    {
        switch (m_currentZombieState)
        {
        case eZombieLabStates.SelectionScreen:
            m_zombieScreens[0].SetActive(false);
            m_selectionScreenController.LeaveScreen();
            break;

        case eZombieLabStates.StatsScreen:
            m_zombieStatsController.Set3DRootActive = false;
            m_statsScreenController.LeaveScreen();
            break;
        }
    }

    /// <summary>
    /// Hides both screens, then enters the stored state (SelectionScreen unless set).
    /// </summary>
    public void SetInitialState()
    {
        Init();
        ChangeState(m_currentZombieState);
    }

    /// <summary>
    /// Hides both screens. The stored state is kept.
    /// </summary>
    public void Init()
    {
        m_zombieScreens[0].SetActive(false);
        m_zombieScreens[1].SetActive(false);
    }

    /// <summary>
    /// Returns true only when it stepped back from stats to selection. A false result leaves back
    /// handling to the caller.
    /// </summary>
    public bool ChangeToPreviousState()
    {
        if (m_currentZombieState == eZombieLabStates.StatsScreen)
        {
            ChangeState(eZombieLabStates.SelectionScreen);
            return true;
        }

        return false;
    }

    #endregion Methods
}
