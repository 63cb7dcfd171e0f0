/*
 * Counts how often player 1 activates each boost type in a fight, keyed by boost ID string, and
 * judges either a use-this-boost objective or a use-X-different-boosts objective. The boost event
 * raises the matching count and, for NO_CONDITION objectives not yet met, runs the check at once.
 * A first-time completion then asks SecObjMgr to calculate the reward.
 */
using UnityEngine;
using System.Collections.Generic;
using Custom.UFE;
using System;
using System.Linq;

public class SecObjCatUseBoost : SecondaryObjective {

	/// <summary>
	/// Keys must exactly match the IDs the boost event sends, since the default string comparer is
	/// case-sensitive.
	/// </summary>
	private Dictionary<string, int> m_DictBoostUsedData;

	public SecObjCatUseBoost(eSecondaryObjectiveCategoryID _eBoostObjCatID) : base(_eBoostObjCatID)
	{

	}

	~SecObjCatUseBoost()
	{

	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();

		// Rebuilt on each call so counts restart at zero, and it must exist before the event or
		// the check reads it.
		m_DictBoostUsedData = new Dictionary<string, int>();
		m_DictBoostUsedData.Add("SPECIAL_BOOST", 0);
		m_DictBoostUsedData.Add("HEALTH_REFILL", 0);
		m_DictBoostUsedData.Add("INVINCIBILITY", 0);
		m_DictBoostUsedData.Add("DOUBLE_DAMAGE", 0);
		m_DictBoostUsedData.Add("REFLEXES", 0);
		m_DictBoostUsedData.Add("ORGAN_DONAR", 0);
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_BoostActivatedInFight += BoostUsedInFight;

		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_BoostActivatedInFight -= BoostUsedInFight;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{	
		base.CheckForObjectiveConditionCompletion();

		switch(m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.USE_SPECIAL_BOOST:

			if(m_DictBoostUsedData["SPECIAL_BOOST"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_HEALTH_BOOST:
			
			if(m_DictBoostUsedData["HEALTH_REFILL"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_INVINCIBILITY_BOOST:
			
			if(m_DictBoostUsedData["INVINCIBILITY"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_DOUBLE_DAMAGE_BOOST:
			
			if(m_DictBoostUsedData["DOUBLE_DAMAGE"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_REFLEXES_BOOST:
			
			if(m_DictBoostUsedData["REFLEXES"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_ORGAN_DONOR_BOOST:
			
			if(m_DictBoostUsedData["ORGAN_DONAR"] > 0 )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.USE_BOOSTS_X:

			// Counts boost types used at least once, not total uses. IntParam 2 with SPECIAL_BOOST
			// used three times and nothing else gives 1 and fails, while one SPECIAL_BOOST and one
			// REFLEXES give 2 and pass.
			if(m_DictBoostUsedData.Count(d => d.Value > 0) >= IntParam )
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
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

	private void BoostUsedInFight(string a_strBoostID)
	{
		// The ++ reads the entry first, so an ID outside the six keys throws KeyNotFoundException
		// instead of being added.
		m_DictBoostUsedData[a_strBoostID]++;

		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
