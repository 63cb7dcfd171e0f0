/// <summary>
/// Goals of winning while special bar 1, 2 or 3 is full, as last reported by the gauge.
/// </summary>
public class SecObjCatWinConditionSPGuage : SecondaryObjective
{
	/// <summary>
	/// The last reported value of each of the three bars; every report replaces all three.
	/// </summary>
	private float[] m_barValues = new float[3];

	public SecObjCatWinConditionSPGuage(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// All three values start at zero, so a new attempt sees empty bars until the first report.
		m_barValues = new float[3];
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_MySPGaugeFilling += SetBarValues;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_MySPGaugeFilling -= SetBarValues;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		int l_bar = -1;
		switch (m_eSecObjectiveCatID)
		{
		// Other categories keep the value -1 and never complete.
		case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG1_FULL: l_bar = 0; break;
		case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG2_FULL: l_bar = 1; break;
		case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG3_FULL: l_bar = 2; break;
		}

		// The bar is checked only at judging time. For example, a bar that reached 1.0 and then
		// fell to 0.6 fails, unlike in the never-fill goals.
		if (l_bar >= 0 && SecObjMgr.Player1InGameEvtMgr.IsFightWon && m_barValues[l_bar] >= 1f && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void SetBarValues(float a_sp1Value, float a_sp2Value, float a_sp3Value)
	{
		m_barValues[0] = a_sp1Value;
		m_barValues[1] = a_sp2Value;
		m_barValues[2] = a_sp3Value;
	}
}
