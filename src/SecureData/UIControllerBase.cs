using System;
using UnityEngine;

namespace SecureData
{
	/// <summary>
	/// The scene side of a UI state: the MonoBehaviour on the screen's root. It knows its state and
	/// can ask the machine for a state change.
	/// </summary>
	public abstract class UIControllerBase : MonoBehaviour
	{
		/// <summary>
		/// The state this controller belongs to.
		/// </summary>
		protected UIStateBase m_stateBase;

		/// <summary>
		/// Asks the machine to change to the given state number.
		/// </summary>
		protected Action<int> m_onChangeState;

		/// <summary>
		/// Set by UIStateBase.StateController.
		/// </summary>
		public UIStateBase StateBase
		{
			get { return m_stateBase; }
			set { m_stateBase = value; }
		}

		/// <summary>
		/// Registers the machine's state change handler.
		/// </summary>
		public void RegisterCallbacks(Action<int> a_changeState)
		{
			m_onChangeState = a_changeState;
		}

		/// <summary>
		/// Shows or hides the screen.
		/// </summary>
		public void SetActive(bool a_flag)
		{
			gameObject.SetActive(a_flag);
		}

		#region Transition hooks
		/// <summary>The enter transition is starting.</summary>
		public virtual void OnEnterAnimationStart()
		{
		}

		/// <summary>The enter transition has finished.</summary>
		public virtual void OnEnterAnimationEnd()
		{
		}

		/// <summary>The leave transition is starting.</summary>
		public virtual void OnLeaveAnimationStart()
		{
		}

		/// <summary>The leave transition has finished.</summary>
		public virtual void OnLeaveAnimationEnd()
		{
		}

		/// <summary>A transition step: its progress and whether it is over.</summary>
		public virtual void OnUpdate(float factor, bool isFinished)
		{
		}
		#endregion
	}
}
