/*
 * Tracks whether the player blocked every special move the second player performed during a fight.
 * Six execute-special events on Player2's event manager (three moves, each with and without a
 * weapon) raise one counter. Player1's special-blocked event raises the other. The objective is
 * met when the two counters are equal and at least one special was thrown, and the shared zombie
 * and weapon checks also pass. InitializeCounts resets the counters and should run before
 * RegisterCallBacks(true), and each true call needs a matching false so handlers are neither left
 * attached nor doubled.
 */
using UnityEngine;

//================================================
public class SecObjCatBlockAllSpecials : SecondaryObjective 
{
	/// <summary>
	/// Specials the second player executed in this fight, compared against the blocked count below.
	/// </summary>
	private int m_P2SpecialCount = 0;
	/// <summary>
	/// Specials blocked, counted from Player1's side through its special-blocked event.
	/// </summary>
	private int m_P2SpecialBlockedCount = 0;
	
	//------------------------------------------------
	// Constructor
	//------------------------------------------------
	public SecObjCatBlockAllSpecials (eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
		
	}
	
	//-------------------------------------------------
	// Destructor
	//-------------------------------------------------
	~SecObjCatBlockAllSpecials()
	{
		
	}
	
	//--------------------------------------------------
	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_P2SpecialCount = 0;
		m_P2SpecialBlockedCount = 0;
	}
	
	//---------------------------------------------------
	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);
		
		// Subscribing twice without unsubscribing attaches the handler twice, so every event would
		// then be counted double.
		if(_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_MySpecialBlocked += IncrementP2_SpecialBlockCount;

			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove1_NoWeapon += IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove2_NoWeapon += IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove3_NoWeapon += IncrementP2_AllSpecialCount;

			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove1_Weapon += IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove2_Weapon += IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove3_Weapon += IncrementP2_AllSpecialCount;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_MySpecialBlocked -= IncrementP2_SpecialBlockCount;
			
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove1_NoWeapon -= IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove2_NoWeapon -= IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove3_NoWeapon -= IncrementP2_AllSpecialCount;
			
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove1_Weapon -= IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove2_Weapon -= IncrementP2_AllSpecialCount;
			SecObjMgr.Player2InGameEvtMgr.m_ExecuteSpecialMove3_Weapon -= IncrementP2_AllSpecialCount;
		}
	}
	
	//---------------------------------------------------
	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();
		
		// Example: 3 specials and 3 blocks meet this test, while 3 and 2 do not; 0 and 0 fail the
		// second half, so a fight in which no special is thrown never completes the objective.
		if(m_P2SpecialBlockedCount == m_P2SpecialCount && m_P2SpecialCount > 0)
		{
			//New Condition Addition.
			//Check for Additional Conditions if any
			//-------------------------------------------------------
			if(CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				// The condition only becomes true here; nothing in this class clears it outside
				// the base InitializeCounts.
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
		
		//No further action to be performed in this step.
	}

	//-----------------------------------------------------------
	// Calling back from the InGameEventMgrs
	//-----------------------------------------------------------
	private void IncrementP2_AllSpecialCount()
	{
		m_P2SpecialCount ++;
	}
	
	private void IncrementP2_SpecialBlockCount()
	{
		m_P2SpecialBlockedCount ++;
	}
}
