/*
 * Records which attack animations the player has performed and completes once all three special
 * moves have been done, either all without a weapon or all with one. InitializeCounts rebuilds a
 * table of attack states, all set to false. Player1's individual-attack event then marks each
 * performed state true through CheckForUniqueAttack. For objectives with no fight-end condition,
 * each attack immediately re-runs the completion check, and a first-time completion asks the
 * manager for the reward at once. Objectives with any other condition wait for the manager's
 * end-of-fight passes.
 */
using UnityEngine;
using System.Collections.Generic;
using Custom.UFE;

//================================================
public class SecObjCatPerformAllSP : SecondaryObjective 
{
	//------------------------------------------------
	private Dictionary<eAnimationMovesState, bool> m_DictUniqueAttackMonitor = null;

	//------------------------------------------------
	// Constructor
	//------------------------------------------------
	public SecObjCatPerformAllSP (eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{

	}
	
	//------------------------------------------------
	// Destructor
	//------------------------------------------------
	~SecObjCatPerformAllSP()
	{
		
	}
	
	//------------------------------------------------
	public override void InitializeCounts()
	{
		base.InitializeCounts();

		// Rebuilt on each call, so every fight starts with all 46 entries false: 6 basic attacks,
		// 14 combo attacks and 3 specials, each with and without a weapon.
		m_DictUniqueAttackMonitor = new Dictionary<eAnimationMovesState, bool>();
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_1, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_1_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_2, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_2_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_3, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_3_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_4, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_4_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_5, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_5_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_6, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_6_weapon, false);


		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9_weapon, false) ;

		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10_weapon, false);

		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13_weapon, false);
		
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14_weapon, false);

		// Only these six special entries are read by the completion check; the basic and combo
		// entries are recorded but never tested.
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_weapon, false);
				
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_weapon, false);
	}
	
	//---------------------------------------------------
	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			// Only Player1's attacks are monitored; the opponent's attacks have no effect on this
			// objective.
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForUniqueAttack;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForUniqueAttack;
		}
	}
	
	//---------------------------------------------------
	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// All three no-weapon specials or all three weapon specials must have been seen. A mix
		// such as sp1_noweapon, sp2_weapon and sp3_weapon satisfies neither group.
		if(	(m_DictUniqueAttackMonitor[eAnimationMovesState.sp1_noweapon] && m_DictUniqueAttackMonitor[eAnimationMovesState.sp2_noweapon] && m_DictUniqueAttackMonitor[eAnimationMovesState.sp3_noweapon]) ||
	   		(m_DictUniqueAttackMonitor[eAnimationMovesState.sp1_weapon] && m_DictUniqueAttackMonitor[eAnimationMovesState.sp2_weapon] && m_DictUniqueAttackMonitor[eAnimationMovesState.sp3_weapon]))
		{
			//New Condition Addition.
			//Check for Additional Conditions if any
			//-------------------------------------------------------
			if(CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				// Setting this flag stops CheckForUniqueAttack from running the check again for
				// the rest of the attempt.
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			//-------------------------------------------------------
		}
	}
	
	//---------------------------------------------------
	public override void CheckForFirstTimeObjectiveCompletion()
	{
		base.CheckForFirstTimeObjectiveCompletion();

		// When the base step leaves the first-time flag set, objectives with no fight-end
		// condition are rewarded here at once. Objectives with any other condition are rewarded by
		// the manager's end-of-fight passes instead.
		if(m_bIsFirstTimeAchievedThisAttempt)
		{
			if(SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
				SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}
	
	//----------------------------------------------------
	private void CheckForUniqueAttack(eAnimationMovesState a_AnimState)
	{	
		// The indexer setter adds any attack state that is not already in the table instead of
		// throwing. Repeating an attack simply keeps its entry true.
		m_DictUniqueAttackMonitor[a_AnimState] = true;

		// The immediate check applies only to NO_CONDITION objectives that are not yet met. Later
		// attacks after completion only update the table.
		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
