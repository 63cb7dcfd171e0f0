/// <summary>
/// Goal of not being knocked down: the opponent's knock-down combos are counted, and the goal is
/// met when a check from outside finds none.
/// </summary>
public class SecObjCatDoNotGetKnockDown : SecondaryObjective
{
	private int m_knockedDownCount;

	public SecObjCatDoNotGetKnockDown(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_knockedDownCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon += IncrementKnockedDownCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteKnockDownComboWeapon += IncrementKnockedDownCount;
		}
		else
		{
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon -= IncrementKnockedDownCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteKnockDownComboWeapon -= IncrementKnockedDownCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		if (m_knockedDownCount == 0 && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void IncrementKnockedDownCount()
	{
		m_knockedDownCount++;
	}
}
