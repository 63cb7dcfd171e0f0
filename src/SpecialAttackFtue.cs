using UnityEngine;

/// <summary>
/// The fight tutorial's specials lesson: the player fills the special gauge by fighting; once it holds
/// special 3 a hint asks for it, and from then on a knock-out of the opponent wins the tutorial fight
/// (HealthManager asks through InGameFtueManager.ISSpAttackFTUE_SPFill). The lesson lasts until the
/// fight ends.
/// </summary>
public class SpecialAttackFtue : FtuePhaseBase
{
	[SerializeField]
	private InGameFtueManager m_inGameFtue;

	/// <summary>The hint to play special 3.</summary>
	[SerializeField]
	private MessageWith2Label m_spMessage;

	private bool m_isSpFilled;
	private bool m_isHintShown;

	/// <summary>True from the first time the player's gauge holds special 3.</summary>
	public bool IsSpFilled
	{
		get { return m_isSpFilled; }
	}

	protected override void Update()
	{
		if (!m_isHintShown && m_inGameFtue.LvlController.P1Controller.GaugeMgr.IsSPAvailable(CharacterController.eSpecialMoves.SP3))
		{
			m_isSpFilled = true;
			m_isHintShown = true;
			m_spMessage.gameObject.SetActive(true);
			m_spMessage.OnReset();
			m_spMessage.PlayAnimation();
		}
	}

	/// <summary>Special 3 started: the hint goes.</summary>
	public void OnSp3Start()
	{
		m_spMessage.gameObject.SetActive(false);
	}

	/// <summary>Special 3 is over: if the opponent still stands, the hint comes back with the next full gauge.</summary>
	public void OnSp3End()
	{
		m_isHintShown = false;
	}
}
