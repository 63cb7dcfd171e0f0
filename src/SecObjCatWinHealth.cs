/// <summary>
/// Goal of winning with at least FloatParam health left. A fighter never hurt counts as having
/// full health.
/// </summary>
public class SecObjCatWinHealth : SecondaryObjective
{
	private float m_health;

	public SecObjCatWinHealth(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// Starting at float.MaxValue makes the health test pass for any FloatParam until a health
		// event arrives.
		m_health = float.MaxValue;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			// An absolute health value replaces m_health, while a depletion subtracts from
			// whatever value is held.
			SecObjMgr.Player1InGameEvtMgr.m_MyHealthAtSpecificValue += SetHealth;
			SecObjMgr.Player1InGameEvtMgr.m_MyHealthDepletion += DepleteHealth;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_MyHealthAtSpecificValue -= SetHealth;
			SecObjMgr.Player1InGameEvtMgr.m_MyHealthDepletion -= DepleteHealth;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// The test uses the health held at judging time and passes when it is at least FloatParam.
		if (SecObjMgr.Player1InGameEvtMgr.IsFightWon && m_health >= FloatParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void SetHealth(float a_health)
	{
		m_health = a_health;
	}

	private void DepleteHealth(float a_health)
	{
		// Example: holding 80, a depletion of 15 leaves 65. With no SetHealth before it,
		// subtracting from float.MaxValue leaves the value unchanged at float precision.
		m_health -= a_health;
	}
}
