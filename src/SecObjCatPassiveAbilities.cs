/// <summary>
/// Goals of having a passive ability take effect IntParam times: health venom (HEALTH), special
/// venom (GAUGE) or rage (ADDITIONAL_DAMAGE).
/// </summary>
public class SecObjCatPassiveAbilities : SecondaryObjective
{
	/// <summary>
	/// Number of player 1 passive activations that match this category's passive type;
	/// InitializeCounts resets it each attempt.
	/// </summary>
	private int m_passiveCount;

	public SecObjCatPassiveAbilities(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	/// <summary>
	/// The passive type a passive challenge category is about; NONE for other categories.
	/// </summary>
	public static ePassiveType GetPassiveType(eSecondaryObjectiveCategoryID a_category)
	{
		// Each passive type is named by three categories, the use-X one and two win-condition
		// ones, and all three map to the same type, so one lookup serves them all.
		switch (a_category)
		{
		case eSecondaryObjectiveCategoryID.PASSIVE_USE_HEALTHVENOM_X:
		case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_HEALTHVENOM_ACTIVE:
		case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_HEALTHVENOM_ACTIVE:
			return ePassiveType.HEALTH;
		case eSecondaryObjectiveCategoryID.PASSIVE_USE_SPVENOM_X:
		case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_SPVENOM_ACTIVE:
		case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_SPVENOM_ACTIVE:
			return ePassiveType.GAUGE;
		case eSecondaryObjectiveCategoryID.PASSIVE_USE_RAGE_X:
		case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_RAGE_ACTIVE:
		case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_RAGE_ACTIVE:
			return ePassiveType.ADDITIONAL_DAMAGE;
		}
		return ePassiveType.NONE;
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_passiveCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_MyPassiveActivated += CheckForPassive;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_MyPassiveActivated -= CheckForPassive;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Example: PASSIVE_USE_RAGE_X with IntParam 3 is met on the third ADDITIONAL_DAMAGE
		// activation; HEALTH and GAUGE activations are ignored.
		if (m_passiveCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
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

	private void CheckForPassive(ePassiveType a_type)
	{
		// For a category outside the mapping the target is NONE, so only activations reporting
		// NONE would be counted.
		if (a_type != GetPassiveType(m_eSecObjectiveCatID))
		{
			return;
		}
		m_passiveCount++;

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
