using System.Collections.Generic;

namespace SecureData
{
	/// <summary>
	/// A machine of UI states keyed by state number. One state is current; changing state leaves
	/// the current one and enters the new one, and remembers the one left as the previous state.
	/// State number 0 means no state.
	/// </summary>
	public abstract class UIStateMachineBase
	{
		/// <summary>
		/// The states, by state number.
		/// </summary>
		protected Dictionary<uint, CZF_StateBase> m_states;

		/// <summary>
		/// The data the states share.
		/// </summary>
		protected CMenuStateMachineSharedStateData m_sharedStateData;

		protected int m_currentState;

		protected int m_previousState;

		/// <summary>
		/// Called after each completed state change.
		/// </summary>
		protected MyDelegates.DelegateVoid m_stateChangeComplete;

		private bool m_changeSameState;

		/// <summary>
		/// When set, a change to the current state leaves and enters it again. Otherwise such a change
		/// is ignored.
		/// </summary>
		public bool ChangeSameState
		{
			set { m_changeSameState = value; }
		}

		/// <summary>
		/// The state left by the last change (or set through OverridePreviousState); the back target.
		/// </summary>
		public uint PreviousState
		{
			get { return (uint)m_previousState; }
			set { m_previousState = (int)value; }
		}

		/// <summary>
		/// Gives the shared data the machine's states.
		/// </summary>
		protected void InitSharedStateData()
		{
			m_sharedStateData.States = m_states;
		}

		/// <summary>
		/// Runs Init on every state. Call once the states are built and have their controllers.
		/// </summary>
		protected void InitStates()
		{
			foreach (KeyValuePair<uint, CZF_StateBase> l_pair in m_states)
			{
				l_pair.Value.Init();
			}
		}

		/// <summary>
		/// Leaves the current state and enters a_toState. A state number the machine holds no state
		/// for is not entered, and nothing changes.
		/// </summary>
		public void ChangeState(uint a_toState)
		{
			if (a_toState == (uint)m_currentState && !m_changeSameState)
			{
				return;
			}

			CZF_StateBase l_nextState;
			if (!m_states.TryGetValue(a_toState, out l_nextState))
			{
				return;
			}

			CZF_StateBase l_currentState;
			if (m_states.TryGetValue((uint)m_currentState, out l_currentState))
			{
				l_currentState.Leave();
			}

			// The previous state is set before Enter, so the new state can read where it came from.
			m_previousState = m_currentState;
			m_currentState = (int)a_toState;
			l_nextState.Enter();

			if (m_stateChangeComplete != null)
			{
				m_stateChangeComplete();
			}
		}

		/// <summary>
		/// Updates the current state.
		/// </summary>
		public void OnUpdate()
		{
			CZF_StateBase l_currentState;
			if (m_states != null && m_states.TryGetValue((uint)m_currentState, out l_currentState))
			{
				l_currentState.OnUpdate();
			}
		}

		/// <summary>
		/// Passes OnDestroy to every state.
		/// </summary>
		public void OnDestroy()
		{
			if (m_states == null)
			{
				return;
			}
			foreach (KeyValuePair<uint, CZF_StateBase> l_pair in m_states)
			{
				l_pair.Value.OnDestroy();
			}
		}
	}
}
