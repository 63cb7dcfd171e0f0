/*
 * A UI state that drives a LeagueSelectionHandler. Init prepares the screen and then hides it.
 * Enter shows the league icons, starts fight unlocking and switches the audio list into league
 * mode. Leave activates the controller, hides the icons and switches the audio back.
 */
using UnityEngine;

public class LeagueSelectionState : SecureData.UIStateBase
{
	public LeagueSelectionState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData):base( a_stateNumber,a_stateName, a_sharedStateData)
	{
		
	}
	/// <summary>
	/// Each cast expects m_stateController to be a LeagueSelectionHandler; any other type gives
	/// null and the call throws.
	/// </summary>
	public override void Init()
	{
		(m_stateController as LeagueSelectionHandler).InitialiseScreen();
		m_stateController.SetActive(false);
	}
	
	public override void Enter()
	{
		base.Enter();
		(m_stateController as LeagueSelectionHandler).SetLeaguesIconsVisibility(true);
		(m_stateController as LeagueSelectionHandler).LeageScreen.StartFightsUnlocking();
		(m_stateController as LeagueSelectionHandler).LeageScreen.AudioPLListController.ToggleLeagueState(true);
	}
	
	
	public override void Leave()
	{
		base.Leave();
		m_stateController.SetActive (true);
		(m_stateController as LeagueSelectionHandler).SetLeaguesIconsVisibility(false);
		(m_stateController as LeagueSelectionHandler).LeageScreen.AudioPLListController.ToggleLeagueState(false);
	}
}
