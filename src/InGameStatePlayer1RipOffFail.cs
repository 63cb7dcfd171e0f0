using Custom.UFE;

/// <summary>
/// The finisher after failed rip-off gestures: player 1 knocks player 2 down instead, an up swipe
/// (basic attack 4) and, once that has started, a down swipe that links into the knock-down combo; when
/// player 1 is done the sequence is reported to it.
/// </summary>
public class InGameStatePlayer1RipOffFail : InGameStateBase
{
	bool m_isPart1Initiated;
	bool m_isPart2Initiated;
	bool m_isDone;

	public InGameStatePlayer1RipOffFail(eInGameStates a_stateId, InGameFightModeBase a_fightMode) : base(a_stateId, a_fightMode)
	{
	}

	public override void OnEnter()
	{
		m_isPart1Initiated = false;
		m_isPart2Initiated = false;
		m_isDone = false;
		m_fightMode.StopFight();
		LvlController.P1Controller.MyControlScript.OnButtonPressed(ButtonPress.Button4_UpSwipe);
	}

	/// <summary>Player 1's up swipe has started.</summary>
	public void KnockDownPart1Initiated()
	{
		m_isPart1Initiated = true;
	}

	public override void OnUpdate()
	{
		ControlsScript l_controls = LvlController.P1Controller.MyControlScript;
		if (m_isPart1Initiated && !m_isPart2Initiated && l_controls.currentMove != null
			&& l_controls.currentMove.frameLinks.Length > 0 && l_controls.currentMove.currentFrame >= l_controls.currentMove.frameLinks[0].activeFramesBegins)
		{
			m_isPart2Initiated = true;
			l_controls.OnButtonPressed(ButtonPress.Button5_DownSwipe);
		}
		else if (m_isPart2Initiated && !m_isDone && l_controls.currentMove == null)
		{
			m_isDone = true;
			LvlController.P1Controller.MyEndGameKnockDownSequenceDone();
		}
	}
}
