using System.Collections.Generic;
using SecureData;
using UnityEngine;

/// <summary>
/// The main menu's machine. It builds one state per menu screen whose root object the scene gives
/// (MainMenuUIController.GetGameObjectForState); any other screen stays unbuilt, and a change to
/// it does nothing.
/// </summary>
public class MainMenuStateMachine : MenuStateMachine
{
	/// <summary>
	/// The routes the top bar asks for, as eMenuStates values: LEVEL_SELECT is league selection,
	/// SWIPE the home screen, IAP the store and INBOX the inbox (GACHA_INVENTORY) screen.
	/// </summary>
	public enum States
	{
		SWIPE = (int)eMenuStates.HOME_SCREEN,
		LEVEL_SELECT = (int)eMenuStates.LEAGUE_SELECTION,
		IAP = (int)eMenuStates.IN_APP_PURCHASE_SERVER,
		SETTINGS = (int)eMenuStates.SETTINGS,
		PLAYER_PROFILE = (int)eMenuStates.PLAYER_PROFILE,
		ACHIEVEMENTS = (int)eMenuStates.ACHIEVEMENTS,
		INBOX = (int)eMenuStates.GACHA_INVENTORY
	}

	/// <summary>
	/// Builds the screens, then runs Init on each.
	/// </summary>
	public MainMenuStateMachine(MainMenuUIController a_controller)
	{
		// Created before the states because each state constructor takes it.
		m_sharedStateData = new CMenuStateMachineSharedStateData(this);
		m_states = new Dictionary<uint, CZF_StateBase>();

		AddState(new HomeScreenState((uint)eMenuStates.HOME_SCREEN, eMenuStates.HOME_SCREEN.ToString(), m_sharedStateData), a_controller);
		AddState(new LeagueSelectionState((uint)eMenuStates.LEAGUE_SELECTION, eMenuStates.LEAGUE_SELECTION.ToString(), m_sharedStateData), a_controller);
		AddState(new PrefightState((uint)eMenuStates.PRE_FIGHT, eMenuStates.PRE_FIGHT.ToString(), m_sharedStateData), a_controller);
		AddState(new LabState((uint)eMenuStates.LAB, eMenuStates.LAB.ToString(), m_sharedStateData), a_controller);
		AddState(new IAPState((uint)eMenuStates.IN_APP_PURCHASE_SERVER, eMenuStates.IN_APP_PURCHASE_SERVER.ToString(), m_sharedStateData), a_controller);
		AddState(new GachaScreenState((uint)eMenuStates.GATCHA_SCREEN, eMenuStates.GATCHA_SCREEN.ToString(), m_sharedStateData), a_controller);
		AddState(new HangoutState((uint)eMenuStates.HANGOUT, eMenuStates.HANGOUT.ToString(), m_sharedStateData), a_controller);
		AddState(new RedeemRewardsScreenState((uint)eMenuStates.REDEEM, eMenuStates.REDEEM.ToString(), m_sharedStateData), a_controller);
		AddState(new ResultScreenState((uint)eMenuStates.RESULT, eMenuStates.RESULT.ToString(), m_sharedStateData), a_controller);
		AddState(new SunshineAnimState((uint)eMenuStates.SUNSHINE_ANIM, eMenuStates.SUNSHINE_ANIM.ToString(), m_sharedStateData), a_controller);

		InitSharedStateData();
		InitStates();
	}

	/// <summary>
	/// Keeps the state when the scene gives its screen's root object. The state gets the menu as its
	/// UI controller and the UIControllerBase on that object as its screen controller.
	/// </summary>
	private void AddState(UIStateBase a_state, MainMenuUIController a_controller)
	{
		GameObject l_stateObject = a_controller.GetGameObjectForState((eMenuStates)a_state.StateNumber);
		if (l_stateObject == null)
		{
			return;
		}

		a_state.InitUIController(a_controller);
		a_state.StateController = l_stateObject.GetComponent<UIControllerBase>();
		a_state.StateController.RegisterCallbacks(ChangeState);
		m_states[a_state.StateNumber] = a_state;
	}
}
