using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the tutorial managers: an ordered list of phases with one current; when the current
/// phase ends the manager moves on to the next. In a fight the manager also hears the player's
/// animations.
/// </summary>
public abstract class FtueManagerBase : MonoBehaviour
{
	[SerializeField]
	protected List<FtuePhaseBase> m_phaseList = new List<FtuePhaseBase>();

	protected int m_currentPhase;

	private bool m_isStartCall;
	private bool m_isBasicAttackTutorial;

	/// <summary>
	/// Whether the manager has been started (by its Start or by a first SetPhaseToCurrent).
	/// </summary>
	public bool IsStartCall
	{
		get { return m_isStartCall; }
		set { m_isStartCall = value; }
	}

	/// <summary>
	/// Set by the lesson running now: true while it is the basic (light) attack lesson.
	/// </summary>
	public bool ISBasicAttackTutorial
	{
		get { return m_isBasicAttackTutorial; }
		set { m_isBasicAttackTutorial = value; }
	}

	/// <summary>
	/// Whether a dialog is up (the game's flag), while which the back key closes nothing.
	/// </summary>
	public bool ISDialogPop
	{
		get { return SecureData.GameManager.Instance.ISDialogPop; }
	}

	/// <summary>Each manager starts its phases its own way (at once, later, or when first shown).</summary>
	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	/// <summary>Back to the first phase, every phase hidden.</summary>
	public virtual void OnReset()
	{
		m_currentPhase = 0;
		foreach (FtuePhaseBase l_phase in m_phaseList)
		{
			l_phase.gameObject.SetActive(false);
		}
	}

	public virtual void NextPhase()
	{
		m_currentPhase++;
	}

	public virtual void OnCurrentPhaseEnd()
	{
		NextPhase();
		SetPhaseToCurrent();
	}

	/// <summary>Shows the current phase, which reports its end to this manager.</summary>
	public virtual void SetPhaseToCurrent()
	{
		if (m_currentPhase < m_phaseList.Count)
		{
			FtuePhaseBase l_phase = m_phaseList[m_currentPhase];
			l_phase.m_ftueMag = this;
			l_phase.RegisterDel(OnCurrentPhaseEnd);
			l_phase.SetThisPhase();
		}
	}

	public virtual void MyAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
	{
	}

	public virtual void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
	{
	}

	/// <summary>Whether the tutorial is at its special-gauge step (only the in-fight tutorial has one).</summary>
	public virtual bool ISSpAttackFTUE_SPFill()
	{
		return false;
	}
}
