/*
 * Switches the lab equipment view between a selection screen and a stats screen, held in
 * m_EquipmentScreens and indexed by eEquipmentStates. ChangeState hides the current screen, shows
 * the new one, and hands the lab controller to that screen's controller before setting it up.
 * LeaveState tears down the current screen, and ChangeToPreviousState steps back from stats to
 * selection. SetInitialState hides both screens and then re-enters the stored state.
 */
using SecureData;
using UnityEngine;
using System;

public class LabEquipmentController : UIControllerBase
{
	#region DataTypes

	/// <summary>
	/// Values double as indices into m_EquipmentScreens: 0 is selection, 1 is stats, and Max means
	/// no screen.
	/// </summary>
	public enum eEquipmentStates
	{
		SelectionScreen,
		StatsScreen,
		
		Max
	}	

	#endregion

	#region Members

	[SerializeField]
	private GameObject[] m_EquipmentScreens;
	
	private eEquipmentStates m_currentEquipmentState;

	[SerializeField]
	private LabManagerController m_labMgrController = null;

	[SerializeField]
	private LabEquipmentselectionScreen m_labEquipmentSelectionScreenController = null;
	
	[SerializeField]
	private LabEquipmentStatsScreenController m_labStatsScreenController = null;

	[SerializeField]
	private EquipmentTransitionController m_statsTransitionController = null;

	public Action<eEquipmentStates> OnClickBackButton;

	#endregion Members

	#region Properties

	public LabManagerController LabMgrController
	{
		set { m_labMgrController = value; }
	}

	public eEquipmentStates EquipState
	{
		get { return m_currentEquipmentState; }
		set { m_currentEquipmentState = value; }
	}

	#endregion Properties

	#region MonoBehaviour_Methods

	void Start()
	{
	
	}

	#endregion MonoBehaviour_Methods

	#region Methods

	public void ChangeState(eEquipmentStates a_newState)
	{
		// Max has no array entry, so nothing is hidden when leaving it.
		if (m_currentEquipmentState != eEquipmentStates.Max)
		{
			m_EquipmentScreens[(int)m_currentEquipmentState].SetActive(false);
		}

		m_currentEquipmentState = a_newState;
		
		switch (a_newState)
		{
		case eEquipmentStates.SelectionScreen:
			m_EquipmentScreens[0].SetActive(true);
			m_labEquipmentSelectionScreenController.SetSelectionTab(true);
			// The lab controller is assigned before the setup call so the screen is built against
			// the current controller.
			m_labEquipmentSelectionScreenController.LabController = m_labMgrController;
			m_labEquipmentSelectionScreenController.SetEquipmentScreen();
			
			break;
			
		case eEquipmentStates.StatsScreen:
			m_EquipmentScreens[1].SetActive(true);
			m_labStatsScreenController.LabController = m_labMgrController;
			m_labStatsScreenController.SetScreen(m_labMgrController.LabManager.SelectedTab);
			m_statsTransitionController.InitialiseTransition(m_labStatsScreenController);
			
			break;

		}

		// The state change is reported only while one of the zombie weapon or armor FTUE flags is
		// set.
		if(OnClickBackButton != null)
		{
			if(GameManager.Instance.ISZombieWeaponFTUE || GameManager.Instance.ISZombieArmorFTUE)
			{
				OnClickBackButton(a_newState);
			}
		}
	}

	public void LeaveState()
	{
		switch (m_currentEquipmentState)
		{
		case eEquipmentStates.SelectionScreen:
			m_EquipmentScreens[0].SetActive(false);
			m_labEquipmentSelectionScreenController.LeaveScreen();
			
			break;
			
		case eEquipmentStates.StatsScreen:

			// Unlike the selection case, the stats screen object is not deactivated here.
			m_labStatsScreenController.LeaveScreen();

			break;

		}
	}
	
	public void SetInitialState()
	{
		Init();
		ChangeState(m_currentEquipmentState);
	}
	
	public void Init()
	{
		m_EquipmentScreens[0].SetActive(false);
		m_EquipmentScreens[1].SetActive(false);
	}
	
	/// <summary>
	/// Returns true only when it actually moved back; from selection or Max it returns false.
	/// </summary>
	public bool ChangeToPreviousState()
	{
		switch (m_currentEquipmentState)
		{
		case eEquipmentStates.SelectionScreen:
			break;
			
		case eEquipmentStates.StatsScreen:
			ChangeState(eEquipmentStates.SelectionScreen);
			return true;
		}

		return false;
	}
	#endregion Methods
}
