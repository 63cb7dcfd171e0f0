/*
 * Counts player 1's ordinary and projectile blocks and judges either a reach-X-blocks or a
 * no-blocking objective from their sum. Each block event raises its counter. While the objective
 * is unmet and its fight end condition is NO_CONDITION, the event also checks at once, so the
 * objective can complete mid-fight, and a first-time completion then has SecObjMgr calculate the
 * reward right away.
 */
using UnityEngine;
using Custom.UFE;

public class SecObjCatBlocks : SecondaryObjective {

	private int m_iSuccessfulBlockCount;
	private int m_iSuccessfulProjectileBlockCount;

	public SecObjCatBlocks(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{

	}

	~SecObjCatBlocks()
	{

	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();
		m_iSuccessfulBlockCount = 0;
		m_iSuccessfulProjectileBlockCount = 0;
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_IsInBlockReaction += IncrementSuccessfulBlocks;
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileBlockReaction += IncrementSuccessfulProjectileBlocks;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_IsInBlockReaction -= IncrementSuccessfulBlocks;
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileBlockReaction -= IncrementSuccessfulProjectileBlocks;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{	
		base.CheckForObjectiveConditionCompletion();

		switch(m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_BLOCKS_X:

			// Example: IntParam 5 with 3 ordinary and 2 projectile blocks gives 5 and passes.
			if((m_iSuccessfulBlockCount + m_iSuccessfulProjectileBlockCount) >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
				Debug.Log("COUNT_BLOCKS_X completed");
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_BLOCKING:
			
			// The handlers reach this only after a count has risen, when the sum is at least 1, so
			// this case can pass only through a call from elsewhere.
			if((m_iSuccessfulBlockCount + m_iSuccessfulProjectileBlockCount) == 0 && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
				Debug.Log("DO_NOT_USE_BLOCKING completed");
			}
			break;
		}
	}
	
	public override void CheckForFirstTimeObjectiveCompletion ()
	{
		base.CheckForFirstTimeObjectiveCompletion();
		
		// Other fight end conditions get no reward request from this method.
		if(m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}

	private void IncrementSuccessfulBlocks()
	{
		m_iSuccessfulBlockCount++;

		// Once the condition has passed this attempt, later blocks only count and run no further
		// checks.
		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}

	private void IncrementSuccessfulProjectileBlocks()
	{
		m_iSuccessfulProjectileBlockCount++;

		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
