/// <summary>
/// Goal of winning the fight for the IntParam-th time (its wins include the current one).
/// </summary>
public class SecObjCatWinFight : SecondaryObjective
{
	public SecObjCatWinFight(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		if (SecObjMgr.Player1InGameEvtMgr.IsFightWon && SecObjMgr.CurrentFightMode.FightWins >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}
}
