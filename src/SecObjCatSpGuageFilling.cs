/// <summary>
/// Goals of never filling special bar 1, 2 or 3 in the fight. Judged by a check from outside.
/// </summary>
public class SecObjCatSpGuageFilling : SecondaryObjective
{
	/// <summary>
	/// Records whether each bar has reached 1 or more at any report in this attempt. A flag only
	/// ever turns from false to true.
	/// </summary>
	private bool[] m_isBarFilled = new bool[3];

	public SecObjCatSpGuageFilling(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_isBarFilled = new bool[3];
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			// This handler only records the bars and never judges, so completion depends on a
			// check from outside.
			SecObjMgr.Player1InGameEvtMgr.m_MySPGaugeFilling += CheckForFilledBars;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_MySPGaugeFilling -= CheckForFilledBars;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Other categories keep the value -1 and never complete.
		int l_bar = -1;
		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP1: l_bar = 0; break;
		case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP2: l_bar = 1; break;
		case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP3: l_bar = 2; break;
		}

		// The goal is met only while the chosen bar has never been full during the attempt.
		if (l_bar >= 0 && !m_isBarFilled[l_bar] && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void CheckForFilledBars(float a_sp1Value, float a_sp2Value, float a_sp3Value)
	{
		// The OR keeps a flag set after the bar drops again. For example, a report of 1.0 followed
		// by 0.4 still counts the bar as filled.
		m_isBarFilled[0] |= a_sp1Value >= 1f;
		m_isBarFilled[1] |= a_sp2Value >= 1f;
		m_isBarFilled[2] |= a_sp3Value >= 1f;
	}
}
