using System.Collections.Generic;
using UnityEngine;
using SecureData;

/// <summary>
/// Gacha screen state.
/// </summary>
public class GachaScreenState : UIStateBase
{
	/// <summary>
	/// The m_canister path dict.
	/// </summary>
	private Dictionary<eCanistor,string[]> m_CanisterPathDict;
	/// <summary>
	/// This is overwritten from GameManager on every Enter, before the paths are built.
	/// </summary>
	private string m_canisterPath = "Turkey";
	
	SecureData.eMenuStates m_backStateForGacha = eMenuStates.HOME_SCREEN;
	/// <summary>
	/// Initializes a new instance of the <see cref="GachaScreenState"/> class.
	/// </summary>
	/// <param name="a_stateNumber">State number.</param>
	/// <param name="a_stateName">State name.</param>
	/// <param name="a_sharedStateData">Shared state data.</param>
	public GachaScreenState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
		:base(a_stateNumber, a_stateName, a_sharedStateData)
	{
	}
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	public override void Init()
	{
		m_stateController.SetActive(false);		
	}

	private void SetConisterPath(){
		// Paths are built only on the first Enter. A later change of CanisterPath does not rebuild
		// them.
		if (m_CanisterPathDict == null) {
			string pathModel = string.Empty;
			string pathVFX = string.Empty;
			// BRONZE
			m_CanisterPathDict = new Dictionary<eCanistor, string[]> ();
			// With CanisterPath "Normal", this gives "13_GachaModel/Normal/Bio Hazard
			// Canister_bronze", with its VFX under "13_GachaModel/Normal/VFX".
			pathModel = "13_GachaModel/" + m_canisterPath + "/Bio Hazard Canister_bronze";
			pathVFX = "13_GachaModel/" + m_canisterPath + "/VFX/gacha_bronze";
			m_CanisterPathDict.Add (eCanistor.BRONZE, new string[] {
				pathModel,
				pathVFX
			});

			// SILVER
			pathModel = "13_GachaModel/" + m_canisterPath + "/Bio Hazard Canister_silver";
			pathVFX = "13_GachaModel/" + m_canisterPath + "/VFX/gacha_silver";
			m_CanisterPathDict.Add (eCanistor.SILVER, new string[] {
				pathModel,
				pathVFX
			});

			// GOLD
			pathModel = "13_GachaModel/" + m_canisterPath + "/Bio Hazard Canister_gold";
			pathVFX = "13_GachaModel/" + m_canisterPath + "/VFX/gacha_gold";
			m_CanisterPathDict.Add (eCanistor.GOLD, new string[] {
				pathModel,
				pathVFX
			});
		}
	}	

	#region OverriddenMethods
	/// <summary>
	/// Raises the enter event.
	/// </summary>
	public override void Enter()
	{
		base.Enter();

		m_canisterPath = SecureData.GameManager.Instance.CanisterPath;

		SetConisterPath ();
		((GachaScreenController)m_stateController).OnLoadCanisterModel (m_CanisterPathDict);
		// This must read the previous state before OverridePreviousState replaces it below.
		SetBackStateForGacha ();
		
		((GachaScreenController)m_stateController).gameObject.SetActive(true);
		((GachaScreenController)m_stateController).OnEnter();
		((GachaScreenController)m_stateController).RegisterTopBarCallbacks();
		((GachaScreenController)m_stateController).SetParentStateMachine(((MainMenuUIController)m_uiController).MenuManager.StateMachine);

		((MainMenuUIController)m_uiController).MenuManager.StateMachine.OverridePreviousState(m_backStateForGacha);
		
		m_stateController.SetActive(true);
	}

	
	/// <summary>
	/// Raises the leave event.
	/// </summary>
	public override void Leave()
	{
		base.Leave();
		
		m_stateController.SetActive(true);

		((GachaScreenController)m_stateController).UnRegisterTopBarCallbacks();
		((MainMenuUIController)m_uiController).RegisterTopBarCallBacks();
		((GachaScreenController)m_stateController).OnLeave();
		((GachaScreenController)m_stateController).gameObject.SetActive(false);

		HitAnalyticsEvent(eMenuStates.GATCHA_SCREEN, false);
	}
	
	/// <summary>
	/// Raises the update event.
	/// Put any Per-Frame code here that you want run when this state is the active state.
	/// No need for the state machine to call Update on the active state.
	/// </summary>
	public override void OnUpdate()
	{
		base.OnUpdate();

		((GachaScreenController)m_stateController).OnUpdate ();
	}
	#endregion

	private void SetBackStateForGacha(){

		// Only these four previous states change the back target. Any other keeps the value from
		// the last entry, which starts as HOME_SCREEN.
		int _prevState = (int)((MainMenuUIController)m_uiController).MenuManager.StateMachine.PreviousState;
		switch ((SecureData.eMenuStates)_prevState) {
		case eMenuStates.HOME_SCREEN:
			m_backStateForGacha = eMenuStates.HOME_SCREEN;
			break;
		case eMenuStates.LEAGUE_SELECTION:
			m_backStateForGacha = eMenuStates.LEAGUE_SELECTION;
			break;
		case eMenuStates.PRE_FIGHT:
			m_backStateForGacha = eMenuStates.PRE_FIGHT;
			break;
		// Coming from the fight result leaves no previous screen to return to.
		case eMenuStates.RESULT:
			m_backStateForGacha = eMenuStates.NONE;
			break;
		}
	}
}
