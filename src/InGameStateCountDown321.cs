using UnityEngine;

/// <summary>
/// The 3-2-1 countdown before the fight: after three seconds "FIGHT!" shows, the tutorial phase
/// waiting on the countdown is told, the challenges judged at fight start are settled and the fight
/// begins.
/// </summary>
public class InGameStateCountDown321 : InGameStateBase
{
	const float m_countDownTime = 3f;
	float m_timeLeft;

	/// <summary>Called once when the countdown ends (set by the tutorial).</summary>
	public MyDelegates.DelegateVoid m_FTUEEndPhase;

	public InGameStateCountDown321(eInGameStates a_stateId, InGameFightModeBase a_fightMode) : base(a_stateId, a_fightMode)
	{
	}

	public override void OnEnter()
	{
		m_timeLeft = m_countDownTime;
	}

	public override void OnUpdate()
	{
		m_timeLeft -= Time.deltaTime;
		if (m_timeLeft > 0f)
		{
			return;
		}
		LvlController.Start321CountDown();
		if (m_FTUEEndPhase != null)
		{
			m_FTUEEndPhase();
		}
		m_fightMode.CalculateFightInitSecondaryObjectivesResults();
		m_fightMode.ResumeFight();
	}
}
