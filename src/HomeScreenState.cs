/*
 * Home screen state. Init hides its controller. Enter requests ad content for "home_screen", then
 * has the controller start its conditions and load the player zombie. Leave runs the base leave,
 * re-activates the controller, ends its conditions and finally deactivates the controller's
 * GameObject.
 */
using UnityEngine;
using SecureData;

public class HomeScreenState : UIStateBase
{
	public HomeScreenState(uint a_stateNumber , string a_stateName, CZF_SharedStateData a_sharedStateData)
		:base(a_stateNumber,a_stateName,a_sharedStateData)
	{
	}
	
	#region UIStateBase Implementation
	
	public override void Init()
	{
		m_stateController.SetActive(false);
	}

    public override void Enter()
    {
        base.Enter();

        AddPlacement.Instance.ContentRequest("home_screen");

        ((HomeScreenStateController)m_stateController).StartConditions();
        ((HomeScreenStateController)m_stateController).LoadPlayerZombie();
    }

    public override void Leave()
    {
        base.Leave();

        m_stateController.SetActive(true);

        ((HomeScreenStateController)m_stateController).EndConditions();

        ((HomeScreenStateController)m_stateController).gameObject.SetActive(false);
    }
    #endregion
}
