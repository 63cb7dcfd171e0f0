using System;
using System.Collections.Generic;
using SecureData;
using UnityEngine;

/// <summary>
/// The main menu's machine. It builds one state per menu screen whose state class is in the game
/// and whose root object the scene gives (MainMenuUIController.GetGameObjectForState); any other
/// screen stays unbuilt, and a change to it does nothing.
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

		AddState(eMenuStates.HOME_SCREEN, "HomeScreenState", a_controller);
		AddState(eMenuStates.LEAGUE_SELECTION, "LeagueSelectionState", a_controller);
		AddState(eMenuStates.PRE_FIGHT, "PrefightState", a_controller);
		AddState(eMenuStates.LAB, "LabState", a_controller);
		AddState(eMenuStates.IN_APP_PURCHASE_SERVER, "IAPState", a_controller);
		AddState(eMenuStates.GATCHA_SCREEN, "GachaScreenState", a_controller);

		InitSharedStateData();
		InitStates();
	}

	/// <summary>
	/// State classes are found by name, so a screen whose class is not part of the game stays
	/// unbuilt. The state gets the menu as its UI controller and the UIControllerBase on the
	/// screen's root object as its screen controller.
	/// </summary>
	private void AddState(eMenuStates a_state, string a_className, MainMenuUIController a_controller)
	{
		Type l_stateType = Type.GetType(a_className);
		GameObject l_stateObject = a_controller.GetGameObjectForState(a_state);
		if (l_stateType == null || l_stateObject == null)
		{
			return;
		}

		UIStateBase l_state = (UIStateBase)Activator.CreateInstance(l_stateType, (uint)a_state, a_state.ToString(), (CZF_SharedStateData)m_sharedStateData);
		l_state.InitUIController(a_controller);
		l_state.StateController = l_stateObject.GetComponent<UIControllerBase>();
		l_state.StateController.RegisterCallbacks(ChangeState);
		m_states[(uint)a_state] = l_state;
	}
}
