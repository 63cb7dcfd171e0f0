using Custom.UFE;

/// <summary>
/// Goal of fighting with class combos only: at least IntParam class combos (8 to 12) and no other
/// combo. It is judged only by a check from outside, since a later combo could still break it.
/// </summary>
public class SecObjCatPerformOnlyClassCombosX : SecondaryObjective
{
	private int m_classComboCount;
	private int m_otherComboCount;

	public SecObjCatPerformOnlyClassCombosX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_classComboCount = 0;
		m_otherComboCount = 0;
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

		if (m_otherComboCount == 0 && m_classComboCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void CheckForCombo(eAnimationMovesState a_AnimState)
	{
		eAnimationMovesState l_move = GetUnarmedMove(a_AnimState);
		if (IsClassCombo(l_move))
		{
			m_classComboCount++;
		}
		else if (l_move >= eAnimationMovesState.comboAttack_1 && l_move <= eAnimationMovesState.comboAttack_14)
		{
			m_otherComboCount++;
		}
	}
}
