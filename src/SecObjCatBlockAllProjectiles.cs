/*
 * Passes only if player 1 blocked at least one projectile and never entered a projectile reaction
 * during the attempt, along with the zombie and weapon conditions. The two event handlers only
 * count, and nothing here runs the check during the fight, so it must be called from elsewhere.
 * This override adds no reward request of its own.
 */
using UnityEngine;

public class SecObjCatBlockAllProjectiles : SecondaryObjective {

	private int m_iProjectileReactionsCounts;
	private int m_iSuccessfulProjectileBlockCount;
	
	public SecObjCatBlockAllProjectiles(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
		
	}
	
	~SecObjCatBlockAllProjectiles()
	{
		
	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();
		m_iProjectileReactionsCounts = 0;
		m_iSuccessfulProjectileBlockCount = 0;
	}
	
	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileReaction += IncrementProjectileReactions;
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileBlockReaction += IncrementSuccessfulProjectileBlocks;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileReaction -= IncrementProjectileReactions;
			SecObjMgr.Player1InGameEvtMgr.m_IsInProjectileBlockReaction -= IncrementSuccessfulProjectileBlocks;
		}
	}
	
	public override void CheckForObjectiveConditionCompletion () 
	{	
		base.CheckForObjectiveConditionCompletion();
		
		// Example: 2 blocks and 0 reactions pass, but 0 blocks fail even with 0 reactions, so a
		// fight without projectiles does not count.
		if(m_iProjectileReactionsCounts == 0 && m_iSuccessfulProjectileBlockCount > 0 && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}
	
	public override void CheckForFirstTimeObjectiveCompletion ()
	{
		base.CheckForFirstTimeObjectiveCompletion();
	}
	
	private void IncrementSuccessfulProjectileBlocks()
	{
		m_iSuccessfulProjectileBlockCount++;
	}

	private void IncrementProjectileReactions()
	{
		m_iProjectileReactionsCounts++;
	}
}
