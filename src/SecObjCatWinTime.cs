/// <summary>
/// Goal of winning within FloatParam seconds of fighting.
/// </summary>
public class SecObjCatWinTime : SecondaryObjective
{
	public SecObjCatWinTime(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		InGameEventManager l_evtMgr = SecObjMgr.Player1InGameEvtMgr;
		// Both tests read player 1's manager at judging time. For example, with FloatParam 60, an
		// elapsed time of 58.5 or exactly 60 passes.
		if (l_evtMgr.IsFightWon && l_evtMgr.FightTimeElapsed <= FloatParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}
}
