/*
 * Records the longest run of consecutive attacks by player 1 in a fight and passes when that run
 * reaches IntParam. The event passes true to extend the current run and false to end it. The check
 * runs only when a run ends, and for NO_CONDITION objectives a first-time completion asks
 * SecObjMgr for the reward.
 */
using UnityEngine;
using Custom.UFE;

public class SecObjCatCountConsecutiveHitsX : SecondaryObjective 
{
	/// <summary>
	/// Best run so far; it survives resets of the current run until InitializeCounts.
	/// </summary>
	private int m_iMaxConsecutiveAttackCount;
	private int m_iCurrentConsecutiveAttackCount;

	public SecObjCatCountConsecutiveHitsX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
		
	}

	~SecObjCatCountConsecutiveHitsX()
	{
		
	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();
		m_iMaxConsecutiveAttackCount = 0;
		m_iCurrentConsecutiveAttackCount = 0;
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleConsecutiveAttacks += CheckForConsecutiveAttacks;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleConsecutiveAttacks -= CheckForConsecutiveAttacks;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{
		base.CheckForObjectiveConditionCompletion();

		if(m_iMaxConsecutiveAttackCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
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

	private void CheckForConsecutiveAttacks(bool IncrementConsecutiveCount)
	{
		if(IncrementConsecutiveCount)
		{
			m_iCurrentConsecutiveAttackCount++;

			// Example: true, true, true, false with IntParam 3 raises the best run to 3, then the
			// false resets the current run and the check passes.
			if(m_iCurrentConsecutiveAttackCount > m_iMaxConsecutiveAttackCount)
			{
				m_iMaxConsecutiveAttackCount = m_iCurrentConsecutiveAttackCount;
			}
		}
		else
		{
			m_iCurrentConsecutiveAttackCount  = 0;

			if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
			{
				CheckForObjectiveConditionCompletion();
			}
		}
	}

}
