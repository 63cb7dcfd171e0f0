/*
 * Counts player 1's attacks that IsMediumAttack accepts, and by category judges either reaching
 * IntParam or having none. Each attack from m_HandleIndividualAttacks passes through
 * CheckForMediumAttack. That method counts medium ones and, while the goal is unmet and the fight
 * has no end condition, runs the completion check, whose first success requests the no-condition
 * reward.
 */
using Custom.UFE;

/// <summary>
/// Goals about medium attacks (combos 1 to 4 and 9, armed or not): do a number of them, or none.
/// </summary>
public class SecObjCatMediumAttacks : SecondaryObjective
{
	private int m_mediumAttackCount;

	public SecObjCatMediumAttacks(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_mediumAttackCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForMediumAttack;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForMediumAttack;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Categories outside these two cases are never met.
		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_MEDIUM_ATTACKS_X:
			// Example: with IntParam 3, the third medium attack triggers this branch and meets the
			// goal; other attacks leave the count unchanged.
			if (m_mediumAttackCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_MEDIUM_ATTACKS:
			// Can only be met by a check from outside.
			if (m_mediumAttackCount == 0 && CheckForAdditionalZombieConditions())
			{
				// This branch skips CheckForAdditionalWeaponConditions, unlike the count case.
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;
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

	private void CheckForMediumAttack(eAnimationMovesState a_AnimState)
	{
		// Non-medium attacks return early, so they neither count nor trigger a check.
		if (!IsMediumAttack(a_AnimState))
		{
			return;
		}
		m_mediumAttackCount++;

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
