/*
 * UI state for the gacha screen; the constructor only forwards its arguments to UIStateBase, and
 * Init hides the controller object until the state is entered.
 */
using UnityEngine;
using SecureData;

public class GachaState : UIStateBase
{


	public GachaState (uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData) : base (a_stateNumber, a_stateName, a_sharedStateData)
	{
	}

	~GachaState ()
	{
	}
	public override void Init ()
	{
		m_stateController.SetActive (false);
	}
	public override void OnDestroy ()
	{
		
	}
	
}
