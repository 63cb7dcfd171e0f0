/*
 * Counts player 1's attacks that match AnimMoveParam, and marks the goal met once the count
 * reaches IntParam. Every attack event reaches CheckForZombieCombo, which counts matches. While
 * the goal is unmet and the fight has no end condition, it runs the completion check, whose first
 * success asks SecObjMgr for the no-condition reward.
 */
using Custom.UFE;

/// <summary>
/// Goal of doing the move named in the string column (a zombie's signature combo) IntParam times,
/// armed or not.
/// </summary>
public class SecObjCatPerformZombieComboX : SecondaryObjective
{
	private int m_comboCount;

	public SecObjCatPerformZombieComboX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_comboCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForZombieCombo;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForZombieCombo;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Example: with IntParam 3, the third matching attack meets the goal.
		if (m_comboCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	public override void CheckForFirstTimeObjectiveCompletion()
	{
		base.CheckForFirstTimeObjectiveCompletion();

		if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}

	private void CheckForZombieCombo(eAnimationMovesState a_AnimState)
	{
		// Both the event's move and AnimMoveParam pass through GetUnarmedMove, so the match is
		// made on their mapped forms, not the raw values.
		if (GetUnarmedMove(a_AnimState) != GetUnarmedMove(AnimMoveParam))
		{
			return;
		}
		m_comboCount++;

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
