/// <summary>
/// Goals about projectile combos, with and without a weapon; both kinds count the same.
/// </summary>
public class SecObjCatProjectiles : SecondaryObjective
{
	/// <summary>
	/// Projectile combos counted since the last InitializeCounts, from both the armed and unarmed
	/// combo events of player 1.
	/// </summary>
	private int m_projectileCount;

	public SecObjCatProjectiles(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// The instance is reused across attempts, so the count must restart here or earlier combos
		// would carry into the new attempt.
		m_projectileCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			// Both events feed one handler, so an armed combo and an unarmed combo each add one.
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboNoWeapon += IncrementProjectileCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboWeapon += IncrementProjectileCount;
		}
		else
		{
			// Removal mirrors the adds; a handler left attached would keep counting after the
			// attempt ends.
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboNoWeapon -= IncrementProjectileCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboWeapon -= IncrementProjectileCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_PROJECTILES_X:
			// Example: with IntParam 3, the third combo brings the count to 3, and 3 >= 3 meets
			// the goal if the zombie and gear checks also pass.
			if (m_projectileCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_PROJECTILE:
			// Can only be met by a check from outside, since every projectile raises the count.
			if (m_projectileCount == 0 && CheckForAdditionalZombieConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;
		}
	}

	public override void CheckForFirstTimeObjectiveCompletion()
	{
		base.CheckForFirstTimeObjectiveCompletion();

		// A NO_CONDITION objective is paid during the fight through the manager, and only when the
		// base marks this attempt as the first completion.
		if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}

	private void IncrementProjectileCount()
	{
		m_projectileCount++;

		// Once the goal is met, later combos no longer re-judge it. Only NO_CONDITION objectives
		// are judged on each event; others wait for an outside check.
		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
