/*
 * Counts player 1's attacks that GetUnarmedMove maps to basicAttack_5, and marks the goal met once
 * IntParam is reached. CheckForBasicAttack5 receives every attack event and counts only matches.
 * While the goal is unmet and the fight has no end condition, it runs the completion check, whose
 * first success asks SecObjMgr for the no-condition reward.
 */
using Custom.UFE;

/// <summary>
/// Goal of doing basic attack 5 IntParam times, armed or not.
/// </summary>
public class SecObjCatPerformBasicAttack5 : SecondaryObjective
{
	private int m_basicAttack5Count;

	public SecObjCatPerformBasicAttack5(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_basicAttack5Count = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForBasicAttack5;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForBasicAttack5;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Example: with IntParam 2, the second basicAttack_5 sets the goal met.
		if (m_basicAttack5Count >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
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

	private void CheckForBasicAttack5(eAnimationMovesState a_AnimState)
	{
		// Any other move returns early, so neither the count nor a check is touched.
		if (GetUnarmedMove(a_AnimState) != eAnimationMovesState.basicAttack_5)
		{
			return;
		}
		m_basicAttack5Count++;

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
