/*
 * Tracks player 1's class combos, split by whether a weapon was used, and judges a reach-X-combos
 * objective or a no-class-combos objective from the total. Handlers raise a counter and, for
 * NO_CONDITION objectives not yet met, run the check immediately. A first-time completion then
 * asks SecObjMgr for the reward.
 */
using UnityEngine;
using Custom.UFE;

public class SecObjCatClassComboAttacks : SecondaryObjective {

	private int m_classComboNoWeaponCount;
	private int m_classComboWeaponCount;
	
	public SecObjCatClassComboAttacks(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{

	}

	~SecObjCatClassComboAttacks()
	{

	}
	
	public override void InitializeCounts () 
	{
		base.InitializeCounts();
		m_classComboNoWeaponCount = 0;
		m_classComboWeaponCount = 0;
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteClassComboNoWeapon += Increment_ClassComboNoWeaponCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteClassComboWeapon += Increment_ClassComboWeaponCount;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteClassComboNoWeapon -= Increment_ClassComboNoWeaponCount;
			SecObjMgr.Player1InGameEvtMgr.m_ExecuteClassComboWeapon -= Increment_ClassComboWeaponCount;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{	
		base.CheckForObjectiveConditionCompletion();

		switch(m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.COUNT_TOTAL_CLASS_COMBOS_X:

			// Weapon and no-weapon combos are pooled, so IntParam 4 with 4 weapon combos and none
			// without passes.
			if((m_classComboNoWeaponCount + m_classComboWeaponCount) >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_CLASS_COMBOS:

			// Only the zombie condition applies here, not the weapon one. The total is non-zero
			// whenever a handler triggers this, so passing depends on a check called from
			// elsewhere.
			if((m_classComboNoWeaponCount + m_classComboWeaponCount) == 0 && CheckForAdditionalZombieConditions())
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
	
	private void Increment_ClassComboNoWeaponCount()
	{
		m_classComboNoWeaponCount++;

		// Skipping the check after success stops this handler from calling
		// CheckForFirstTimeObjectiveCompletion, and with it the reward request, again for later
		// combos.
		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}

	private void Increment_ClassComboWeaponCount()
	{
		m_classComboWeaponCount++;

		if(!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
