/*
 * Store state that remembers the selected tab. Init hides the controller, then populates and
 * initializes it. Enter applies the default tab before the controller's OnEnter. Leave resets the
 * selected tab to GoldCoins before calling OnLeave.
 */
using UnityEngine;
using SecureData;

[System.Serializable]
public class IAPState : UIStateBase {

	eIAPTabs m_selectedTab;

	public eIAPTabs SelectIAPTab{get{return m_selectedTab;} set{m_selectedTab = value;}}

	public IAPState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData) 
	:base(a_stateNumber,a_stateName,a_sharedStateData)
	{

	}

	~IAPState()
	{
		
	}

	#region  UIStateBase
		
	public override void Init ()
	{
		m_stateController.SetActive(false);
		((IAPStateController)m_stateController).PopulateScreen();
		((IAPStateController)m_stateController).OnInit();
	}

	public override void Enter()
	{
		((IAPStateController)m_stateController).SetDefaultTabScreen();
		((IAPStateController)m_stateController).OnEnter();
	}
	public override void Leave()
	{
		m_selectedTab = eIAPTabs.GoldCoins;
		((IAPStateController)m_stateController).OnLeave();
	}
	public override void OnUpdate()
	{
		
	}
	
	#endregion

}
