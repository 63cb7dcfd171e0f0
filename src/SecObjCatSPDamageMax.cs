/// <summary>
/// Goals of landing special move 1, 2 or 3 (or any of them) for maximum QTE damage IntParam times.
/// The opponent reports each maximum-damage special it takes.
/// </summary>
public class SecObjCatSPDamageMax : SecondaryObjective
{
	/// <summary>
	/// Maximum-damage hits per special: index 0 holds special 1, up to index 2 for special 3.
	/// </summary>
	private int[] m_maxDamageCounts = new int[3];

	public SecObjCatSPDamageMax(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// A fresh array sets all three counts back to zero for the new attempt.
		m_maxDamageCounts = new int[3];
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			// The handler listens on player 2's manager because the opponent reports each
			// maximum-damage special it takes. The counts are therefore the player's specials that
			// land on it.
			SecObjMgr.Player2InGameEvtMgr.m_MySpDamageMAXInReaction += IncrementMaxDamageCount;
		}
		else
		{
			SecObjMgr.Player2InGameEvtMgr.m_MySpDamageMAXInReaction -= IncrementMaxDamageCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		int l_count = 0;
		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP1_DAMAGE_X: l_count = m_maxDamageCounts[0]; break;
		case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP2_DAMAGE_X: l_count = m_maxDamageCounts[1]; break;
		case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP3_DAMAGE_X: l_count = m_maxDamageCounts[2]; break;
		// The any-special goal sums all three counts. For example, counts 1, 0 and 2 give 3, which
		// meets IntParam 3.
		case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP_DAMAGE_MAX_X: l_count = m_maxDamageCounts[0] + m_maxDamageCounts[1] + m_maxDamageCounts[2]; break;
		}

		// A category outside the four cases leaves l_count at 0, so it is met only when IntParam
		// is 0 or less.
		if (l_count >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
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

	/// <summary>
	/// a_special is 1, 2 or 3.
	/// </summary>
	private void IncrementMaxDamageCount(int a_special)
	{
		// Values outside 1 to 3 have no slot in the array, so they are dropped before indexing.
		if (a_special < 1 || a_special > 3)
		{
			return;
		}
		// Special numbers start at 1, so special 2 increments index 1.
		m_maxDamageCounts[a_special - 1]++;

		// The goal is re-judged only while it is unmet and the objective is a NO_CONDITION one.
		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
