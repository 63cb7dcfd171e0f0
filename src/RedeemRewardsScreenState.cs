/*
 * Menu state for the redeem screen. Init hides the controller object. Enter runs the base first,
 * then hides the top bar and calls SetUpScreen to reset input and load textures. Leave runs the
 * base, re-enables the top bar, deactivates the controller's object and unloads textures through
 * Reset.
 */
using UnityEngine;

using SecureData;

public class RedeemRewardsScreenState : UIStateBase
{
	public RedeemRewardsScreenState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData):base(a_stateNumber, a_stateName, a_sharedStateData)
	{}
	
	public override void Init()
	{
		m_stateController.SetActive(false);
	}
	
	public override void Enter()
	{
		base.Enter();
		((RedeemRewardsScreenController)m_stateController).DisableTopBar();
		((RedeemRewardsScreenController)m_stateController).SetUpScreen ();
		Debug.LogError ("====RedeemRewardsScreenState Enter");
	}
	
	public override void Leave()
	{
		base.Leave();
		m_stateController.SetActive(true);
		((RedeemRewardsScreenController)m_stateController).EnableTopBar();
		((RedeemRewardsScreenController)m_stateController).gameObject.SetActive(false);
		((RedeemRewardsScreenController)m_stateController).Reset ();
	}
}
