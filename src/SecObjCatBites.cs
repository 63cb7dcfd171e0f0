/*
 * Counts player 1's cinematic bite combos, with and without a weapon, and judges either a
 * reach-X-bites or a no-bites objective from the combined total. Each bite event raises its
 * counter. While the objective is unmet and its fight end condition is NO_CONDITION, the event
 * also re-runs the check at once, so the objective can complete mid-fight. A first-time completion
 * in that mode asks SecObjMgr to calculate the reward immediately.
 */
using UnityEngine;
using Custom.UFE;

public class SecObjCatBites : SecondaryObjective {

	private int m_cinematicBiteNoWeaponCount;
	private int m_cinematicBiteWeaponCount;

	public SecObjCatBites(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
		
	}

	~SecObjCatBites()
	{
		
	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();

		m_cinematicBiteNoWeaponCount = 0;
		m_cinematicBiteWeaponCount = 0;
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboNoWeapon += Increment_CinematicBiteNoWeaponCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboWeapon += Increment_CinematicBiteWeaponCount;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboNoWeapon -= Increment_CinematicBiteNoWeaponCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboWeapon -= Increment_CinematicBiteWeaponCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{	
		base.CheckForObjectiveConditionCompletion();

		switch(m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_BITES_X:

			// Both kinds count toward IntParam: with IntParam 3, one bite without a weapon and two
			// with one give 3 and pass.
			if((m_cinematicBiteNoWeaponCount + m_cinematicBiteWeaponCount) >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_BITE:

			// This case skips the weapon condition. The handlers run this only after raising a
			// count, when the total is at least 1, so it can pass only through a check called from
			// elsewhere.
			if((m_cinematicBiteNoWeaponCount + m_cinematicBiteWeaponCount) == 0 && CheckForAdditionalZombieConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
				Debug.Log("DO_NOT_USE_BITE completed");
			}
			break;
		}
	}
	
	public override void CheckForFirstTimeObjectiveCompletion ()
	{
		base.CheckForFirstTimeObjectiveCompletion();
		
		if(m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}
	
	private void Increment_CinematicBiteNoWeaponCount()
	{
		m_cinematicBiteNoWeaponCount++;

		// Once the condition has passed this attempt, later bites only count and run no further
		// checks.
		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}

	private void Increment_CinematicBiteWeaponCount()
	{
		m_cinematicBiteWeaponCount++;

		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
