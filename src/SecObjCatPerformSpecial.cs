/// <summary>
/// Goals about special moves: any special, or special 1, 2 or 3, once or IntParam times (armed or
/// not), or a rip-off finisher in the fight.
/// </summary>
public class SecObjCatPerformSpecial : SecondaryObjective
{
	/// <summary>
	/// Per-special tallies; each is fed by both the armed and the unarmed event of its special and
	/// reset by InitializeCounts.
	/// </summary>
	private int m_sp1Count;
	private int m_sp2Count;
	private int m_sp3Count;

	public SecObjCatPerformSpecial(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_sp1Count = 0;
		m_sp2Count = 0;
		m_sp3Count = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		InGameEventManager l_evtMgr = SecObjMgr.Player1InGameEvtMgr;
		if (_bRegister)
		{
			l_evtMgr.m_ExecuteSpecialMove1_NoWeapon += IncrementSp1Count;
			l_evtMgr.m_ExecuteSpecialMove1_Weapon += IncrementSp1Count;
			l_evtMgr.m_ExecuteSpecialMove2_NoWeapon += IncrementSp2Count;
			l_evtMgr.m_ExecuteSpecialMove2_Weapon += IncrementSp2Count;
			l_evtMgr.m_ExecuteSpecialMove3_NoWeapon += IncrementSp3Count;
			l_evtMgr.m_ExecuteSpecialMove3_Weapon += IncrementSp3Count;
		}
		else
		{
			l_evtMgr.m_ExecuteSpecialMove1_NoWeapon -= IncrementSp1Count;
			l_evtMgr.m_ExecuteSpecialMove1_Weapon -= IncrementSp1Count;
			l_evtMgr.m_ExecuteSpecialMove2_NoWeapon -= IncrementSp2Count;
			l_evtMgr.m_ExecuteSpecialMove2_Weapon -= IncrementSp2Count;
			l_evtMgr.m_ExecuteSpecialMove3_NoWeapon -= IncrementSp3Count;
			l_evtMgr.m_ExecuteSpecialMove3_Weapon -= IncrementSp3Count;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		int l_count = 0;
		// Categories without _X need a single use; the _X categories replace this with IntParam.
		int l_needed = 1;
		// Categories not listed keep l_count 0 against l_needed 1, so they are never met.
		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.PERFORM_SP:		l_count = m_sp1Count + m_sp2Count + m_sp3Count; break;
		// Example: PERFORM_SP_X with IntParam 4 sums all three tallies, so sp1 twice and sp3 twice
		// give 4 and meet it.
		case eSecondaryObjectiveCategoryID.PERFORM_SP_X:	l_count = m_sp1Count + m_sp2Count + m_sp3Count; l_needed = IntParam; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP1:		l_count = m_sp1Count; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP1_X:	l_count = m_sp1Count; l_needed = IntParam; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP2:		l_count = m_sp2Count; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP2_X:	l_count = m_sp2Count; l_needed = IntParam; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP3:		l_count = m_sp3Count; break;
		case eSecondaryObjectiveCategoryID.PERFORM_SP3_X:	l_count = m_sp3Count; l_needed = IntParam; break;
		// The rip-off is recorded on the fight by the finisher itself.
		case eSecondaryObjectiveCategoryID.PERFORM_RIP:		l_count = SecObjMgr.CurrentFightMode.IsRipOffDone ? 1 : 0; break;
		}

		// PERFORM_RIP ignores the tallies, so during the fight its flag is only re-read when some
		// special triggers a check.
		if (l_count >= l_needed && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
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

	private void IncrementSp1Count()
	{
		m_sp1Count++;
		CheckDuringFight();
	}

	private void IncrementSp2Count()
	{
		m_sp2Count++;
		CheckDuringFight();
	}

	private void IncrementSp3Count()
	{
		m_sp3Count++;
		CheckDuringFight();
	}

	/// <summary>
	/// Shared by all three counters, so each special triggers the same guarded check; once the goal
	/// is met, or when the fight has an end condition, nothing is re-evaluated here.
	/// </summary>
	private void CheckDuringFight()
	{
		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
