/// <summary>
/// Goal of doing IntParam different special moves (1, 2 and 3; armed or not counts as the same
/// special).
/// </summary>
public class SecObjCatPerformDiffSPX : SecondaryObjective
{
	/// <summary>
	/// One flag per special, index 0 to 2 for specials 1 to 3. These are flags rather than counts,
	/// so repeating a special adds nothing.
	/// </summary>
	private bool[] m_isSpecialUsed = new bool[3];

	public SecObjCatPerformDiffSPX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// A new array replaces the old one, clearing all three flags for the next attempt.
		m_isSpecialUsed = new bool[3];
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		InGameEventManager l_evtMgr = SecObjMgr.Player1InGameEvtMgr;
		if (_bRegister)
		{
			// The armed and unarmed events of each special go to the same setter, so both set the
			// same flag.
			l_evtMgr.m_ExecuteSpecialMove1_NoWeapon += SetSp1Used;
			l_evtMgr.m_ExecuteSpecialMove1_Weapon += SetSp1Used;
			l_evtMgr.m_ExecuteSpecialMove2_NoWeapon += SetSp2Used;
			l_evtMgr.m_ExecuteSpecialMove2_Weapon += SetSp2Used;
			l_evtMgr.m_ExecuteSpecialMove3_NoWeapon += SetSp3Used;
			l_evtMgr.m_ExecuteSpecialMove3_Weapon += SetSp3Used;
		}
		else
		{
			l_evtMgr.m_ExecuteSpecialMove1_NoWeapon -= SetSp1Used;
			l_evtMgr.m_ExecuteSpecialMove1_Weapon -= SetSp1Used;
			l_evtMgr.m_ExecuteSpecialMove2_NoWeapon -= SetSp2Used;
			l_evtMgr.m_ExecuteSpecialMove2_Weapon -= SetSp2Used;
			l_evtMgr.m_ExecuteSpecialMove3_NoWeapon -= SetSp3Used;
			l_evtMgr.m_ExecuteSpecialMove3_Weapon -= SetSp3Used;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		int l_count = 0;
		for (int i = 0; i < m_isSpecialUsed.Length; i++)
		{
			if (m_isSpecialUsed[i])
			{
				l_count++;
			}
		}

		// Example: sp1 armed, sp1 unarmed, then sp3 sets flags 0 and 2, so l_count is 2 and the
		// goal is met for IntParam 2 or less. An IntParam above 3 can never be met.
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

	private void SetSp1Used() { SetSpecialUsed(0); }

	private void SetSp2Used() { SetSpecialUsed(1); }

	private void SetSp3Used() { SetSpecialUsed(2); }

	private void SetSpecialUsed(int a_index)
	{
		// Setting a flag that is already set changes nothing, but the guarded check below still
		// reruns while the goal is unmet.
		m_isSpecialUsed[a_index] = true;

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
