namespace SecureData
{
	/// <summary>
	/// A menu screen as a state: the screen's controller (a MonoBehaviour in the scene) and the UI
	/// manager that owns the machine. Entering shows the controller and leaving hides it; each
	/// screen adds its own steps around those.
	/// </summary>
	public abstract class UIStateBase : CZF_StateBase
	{
		/// <summary>
		/// The screen's controller.
		/// </summary>
		protected UIControllerBase m_stateController;

		/// <summary>
		/// The UI manager whose machine holds this state (the main menu or the lab).
		/// </summary>
		protected UIManagerControllerBase m_uiController;

		public UIStateBase(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
			: base(a_stateNumber, a_stateName, a_sharedStateData)
		{
		}

		/// <summary>
		/// The screen's controller. Setting it also points the controller back at this state.
		/// </summary>
		public UIControllerBase StateController
		{
			get { return m_stateController; }
			set
			{
				m_stateController = value;
				if (m_stateController != null)
				{
					m_stateController.StateBase = this;
				}
			}
		}

		/// <summary>
		/// The UI manager whose machine holds this state.
		/// </summary>
		public UIManagerControllerBase MenuController
		{
			get { return m_uiController; }
		}

		/// <summary>
		/// Sets the UI manager whose machine holds this state.
		/// </summary>
		public void InitUIController(UIManagerControllerBase a_controller)
		{
			m_uiController = a_controller;
		}

		/// <summary>
		/// Shows the screen.
		/// </summary>
		public override void Enter()
		{
			m_stateController.SetActive(true);
		}

		/// <summary>
		/// Hides the screen.
		/// </summary>
		public override void Leave()
		{
			m_stateController.SetActive(false);
		}

		/// <summary>
		/// Reports a screen being entered (true) or left (false).
		/// </summary>
		public void HitAnalyticsEvent(eMenuStates a_state, bool a_isEnter)
		{
			AnalyticsEventHandler.MainMenu(a_state, a_isEnter ? "Enter" : "Exit");
		}
	}
}
