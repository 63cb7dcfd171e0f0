/*
 * Counts player 1's combo attacks whose move, after GetUnarmedMove, falls between comboAttack_4
 * and comboAttack_12, and marks the goal met once the count reaches IntParam. Each attack event
 * from m_HandleIndividualAttacks reaches CheckForCombo. That method counts a match and, while the
 * goal is unmet and the fight has no end condition, runs the completion check. A first success
 * then requests the no-condition reward.
 */
using Custom.UFE;

/// <summary>
/// Goal of doing IntParam combos in all (combos 4 to 12, armed or not, repeats included).
/// </summary>
public class SecObjCatCountTotalCombosX : SecondaryObjective
{
	private int m_comboCount;

	public SecObjCatCountTotalCombosX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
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
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForCombo;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForCombo;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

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

	private void CheckForCombo(eAnimationMovesState a_AnimState)
	{
		eAnimationMovesState l_move = GetUnarmedMove(a_AnimState);
		// Compares enum values, so every member whose value lies between those of comboAttack_4
		// and comboAttack_12 counts, and repeats count each time; IntParam 3 is met by
		// comboAttack_5 done three times.
		if (l_move < eAnimationMovesState.comboAttack_4 || l_move > eAnimationMovesState.comboAttack_12)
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
