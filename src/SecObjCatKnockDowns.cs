/// <summary>
/// Goals about knock-down combos, with and without a weapon; both kinds count the same.
/// </summary>
public class SecObjCatKnockDowns : SecondaryObjective
{
	/// <summary>
	/// Counts player 1's knock-down combos from both the unarmed and armed events; InitializeCounts
	/// resets it to zero for each attempt.
	/// </summary>
	private int m_knockDownCount;

	public SecObjCatKnockDowns(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_knockDownCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon += IncrementKnockDownCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboWeapon += IncrementKnockDownCount;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon -= IncrementKnockDownCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboWeapon -= IncrementKnockDownCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_KNOCKDOWNS_X:
			// Example: with IntParam 2, the second knock-down triggers this check through
			// IncrementKnockDownCount and sets the goal met.
			if (m_knockDownCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_KNOCKDOWN:
			// Can only be met by a check from outside, since every knock-down raises the count.
			if (m_knockDownCount == 0 && CheckForAdditionalZombieConditions())
			{
				// Unlike the count case, this branch does not call
				// CheckForAdditionalWeaponConditions.
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;
		}
	}

	public override void CheckForFirstTimeObjectiveCompletion()
	{
		base.CheckForFirstTimeObjectiveCompletion();

		// A goal requests its reward here only when it is first met and has no fight end
		// condition.
		if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}

	private void IncrementKnockDownCount()
	{
		m_knockDownCount++;

		// Skipped once the goal is met or when the fight has an end condition, so the per-event
		// check only runs for goals judged during the fight.
		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
