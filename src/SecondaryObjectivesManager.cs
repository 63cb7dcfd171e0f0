/*
 * Holds every secondary objective loaded from game data, plus the subset active in the current
 * fight, and drives their checks and rewards. Init loads the full table.
 * InitializeObjectivesForFight selects the fight's objectives by key, resets their counts and
 * restores stars earned earlier. RegisterFightObjectivesSpecificCallbacks then attaches or
 * detaches their event handlers. Each CalculateReward pass handles one fight-end condition,
 * running the objective's check and awarding it on first completion. NO_CONDITION objectives call
 * CalculateRewardNoConditionObjectives themselves, and the reward passes treat the literal "NULL"
 * in ObjectiveKeys as a fight without objectives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//===============================================================================
public class SecondaryObjectivesManager
{
	//--------------------------------------------------------
	//Private Members
	//--------------------------------------------------------
	private FightModeBase m_CurrentFightMode = null;

	/// <summary>
	/// Event managers for the two fighters that objectives subscribe to, so both must be set before
	/// callbacks are registered.
	/// </summary>
	private InGameEventManager m_Player1InGameEventMgr = null;
	private InGameEventManager m_Player2InGameEventMgr = null;

	//--------------------------------------------------------
	//Collection of Total Secondary Objectives in the game
	//--------------------------------------------------------
	private Dictionary<string, SecondaryObjective> m_CollectionAllSecondaryObjectives = null;

	//--------------------------------------------------------
	//Collection of Current Fight specific objective list
	//--------------------------------------------------------
	private Dictionary<string, SecondaryObjective> m_CollectionCurrentFightSecondaryObjectives = null;

	//--------------------------------------------------------
	// Properties
	//--------------------------------------------------------
	public InGameEventManager Player1InGameEvtMgr { get { return m_Player1InGameEventMgr; } set { m_Player1InGameEventMgr = value; } }
	public InGameEventManager Player2InGameEvtMgr { get { return m_Player2InGameEventMgr; } set { m_Player2InGameEventMgr = value; } }

	public Dictionary<string, SecondaryObjective> CollectionAllSecObj { get { return m_CollectionAllSecondaryObjectives; } }
	public Dictionary<string, SecondaryObjective> CollectionCurrentFightSecObj { get { return m_CollectionCurrentFightSecondaryObjectives; } }
	public FightModeBase CurrentFightMode { get { return m_CurrentFightMode; } }

	//-------------------------------------------------------
	public SecondaryObjectivesManager ()
	{
	}
	//-------------------------------------------------------
	~SecondaryObjectivesManager()
	{
		m_CollectionCurrentFightSecondaryObjectives = null;
	}

	//-------------------------------------------------------
	public void Init()
	{
		// This empty dictionary is replaced by the reader's result two lines below.
		m_CollectionAllSecondaryObjectives = new Dictionary<string, SecondaryObjective>();

		SecondaryObjectivesInfoReader l_SecondaryObjectivesInfoReader = new SecondaryObjectivesInfoReader("SecondaryObjectives/",
																										  "SecondaryObj",
																										  eFileExtension.txt,
																										  SecureData.eParserType.GAME_VAR_DATA,
																										  true);
		l_SecondaryObjectivesInfoReader.SecObjMgr = this;
		m_CollectionAllSecondaryObjectives = l_SecondaryObjectivesInfoReader.ReadAllSecondaryObjectives();
	}

	//-------------------------------------------------------
	private SecondaryObjective GetSecondaryObjectiveByStrID(string a_SecObjStrID)
	{
		// Throws KeyNotFoundException for an ID that Init did not load.
		return m_CollectionAllSecondaryObjectives[a_SecObjStrID];
	}

	//-------------------------------------------------------
	public void InitializeObjectivesForFight(FightModeBase a_CurrentFightMode)
	{
		m_CurrentFightMode = a_CurrentFightMode;

		// A fresh collection for every fight; when the keys are "NULL" it stays empty rather than
		// null.
		m_CollectionCurrentFightSecondaryObjectives = new Dictionary<string, SecondaryObjective>();
		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{

			// Example: " A , B" is trimmed and split into " A " and " B", and each part is trimmed
			// again to "A" and "B". A repeated key makes Add throw ArgumentException.
			string[] l_cObjKeysArragement = m_CurrentFightMode.ObjectiveKeys.Trim().Split(',');

			for (int i = 0; i < l_cObjKeysArragement.Length; i++) 
			{
				m_CollectionCurrentFightSecondaryObjectives.Add(l_cObjKeysArragement[i].Trim(), GetSecondaryObjectiveByStrID(l_cObjKeysArragement[i].Trim()));
				// Clears the shared instance's counts for this fight; this must precede callback
				// registration so events count from zero.
				m_CollectionCurrentFightSecondaryObjectives[l_cObjKeysArragement[i].Trim()].InitializeCounts();

				// A positive stored value means stars were earned on an earlier attempt, so the
				// earned reward is preset to the available star reward with its other three
				// arguments zero. A stored zero resets it, and an ID absent from ObjCollection
				// leaves the earned reward as it was.
				if(m_CurrentFightMode.ObjCollection != null && m_CurrentFightMode.ObjCollection.ContainsKey(l_cObjKeysArragement[i].Trim()))
				{
					if(m_CurrentFightMode.ObjCollection[l_cObjKeysArragement[i].Trim()] > 0)
					{
						Reward l_RwdTemp = m_CollectionCurrentFightSecondaryObjectives[l_cObjKeysArragement[i].Trim()].SecObjRewardAvailable;
						m_CollectionCurrentFightSecondaryObjectives[l_cObjKeysArragement[i].Trim()].SecObjRewardEarned = new Reward(0,0,0,l_RwdTemp.StarReward);
					}
					else
					{
						m_CollectionCurrentFightSecondaryObjectives[l_cObjKeysArragement[i].Trim()].SecObjRewardEarned = new Reward(0,0,0,0);
					}
				}
			}
		}
	}

	//-------------------------------------------------------
	public void RegisterFightObjectivesSpecificCallbacks(bool a_Register)
	{
		// Before the first InitializeObjectivesForFight the collection is null and nothing is
		// registered.
		if(m_CollectionCurrentFightSecondaryObjectives != null)
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				l_Item.Value.RegisterCallBacks(a_Register);
			}
		}
		else
			return;
	}

	//-------------------------------------------------------
	public void CalculateRewardFightEndTypeSecondaryObjectives()
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				// Objectives already achieved this attempt are skipped, so each one is checked and
				// rewarded at most once per attempt.
				if(!l_Item.Value.IsConditionAchievedThisAttempt)
				{
					if(l_Item.Value.SecObjFightEndCondition == eSecObjFightEndCondition.FIGHT_END)
					{
						// Runs the objective's own completion check, which may set the achieved
						// and first-time flags read next.
						l_Item.Value.CheckForObjectiveConditionCompletion();

						if(l_Item.Value.IsFirstTimeAchievedThisAttempt)
						{
							CalculateSecObjRewardForSpecificObjective(l_Item.Value);
						}
					}
				}
			}
		}
	}

	//---------------------------------------------------------
	public void CalculateRewardFightWinTypeSecondaryObjectives()
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				if(!l_Item.Value.IsConditionAchievedThisAttempt)
				{
					if(l_Item.Value.SecObjFightEndCondition == eSecObjFightEndCondition.WIN)
					{
						// Same flow as the FIGHT_END pass, applied to WIN objectives.
						l_Item.Value.CheckForObjectiveConditionCompletion();

						if(l_Item.Value.IsFirstTimeAchievedThisAttempt)
						{
							CalculateSecObjRewardForSpecificObjective(l_Item.Value);
						}
					}
				}
			}
		}
	}

	//--------------------------------------------------------
	public void CalculateRewardFinishingMoveTypeObjectives()
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				if(!l_Item.Value.IsConditionAchievedThisAttempt)
				{
					if(l_Item.Value.SecObjFightEndCondition == eSecObjFightEndCondition.FINISHINGMOVE)
					{
						// Same flow, applied to FINISHINGMOVE objectives.
						l_Item.Value.CheckForObjectiveConditionCompletion();

						if(l_Item.Value.IsFirstTimeAchievedThisAttempt)
						{
							CalculateSecObjRewardForSpecificObjective(l_Item.Value);
						}
					}
				}
			}
		}
	}

	//--------------------------------------------------------
	public void CalculateRewardWinConditionTypeObjectives()
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				if(!l_Item.Value.IsConditionAchievedThisAttempt)
				{
					if(l_Item.Value.SecObjFightEndCondition == eSecObjFightEndCondition.WINCONDITION)
					{
						// Same flow, applied to WINCONDITION objectives.
						l_Item.Value.CheckForObjectiveConditionCompletion();

						if(l_Item.Value.IsFirstTimeAchievedThisAttempt)
						{
							CalculateSecObjRewardForSpecificObjective(l_Item.Value);
						}
					}
				}
			}
		}
	}

	//-------------------------------------------------------------
	public void CalculateRewardNoConditionObjectives(SecondaryObjective a_SecObj)
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			// Reached from an objective's own first-time completion during the fight. Unlike the
			// end-of-fight passes, it saves the stars, queues a challenge notification and updates
			// the player profile straight away.
			if(a_SecObj.SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION && a_SecObj.IsFirstTimeAchievedThisAttempt)
			{
				CalculateSecObjRewardForSpecificObjective(a_SecObj);

				CurrentFightMode.SaveSpecificObjectiveStars(a_SecObj.SecondaryObjStrID, a_SecObj.SecObjRewardEarned.StarReward);

				Player1InGameEvtMgr.MyController.LvlController.ChallengeNotifMgr.Enqueue(a_SecObj.TextKeyID);
				SecureData.GameManager.Instance.UpdateResultInPlayerProfileForSpecificChallenges(a_SecObj);

				// Marks the objective as already rewarded before results are calculated.
				a_SecObj.IsRewardAddedBeforeResultCalculation = true;
			}
		}
	}

	//-----------------------------------------------------------
	public void CalculateRewardGameInitObjectives()
	{
		if(m_CurrentFightMode == null)
			return;

		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			foreach(KeyValuePair<string, SecondaryObjective> l_Item in m_CollectionCurrentFightSecondaryObjectives)
			{
				if(!l_Item.Value.IsConditionAchievedThisAttempt)
				{
					// Same immediate save, notification and profile update as the no-condition
					// path, but here GAME_INIT objectives are found by scanning the current
					// fight's collection.
					if(l_Item.Value.SecObjFightEndCondition == eSecObjFightEndCondition.GAME_INIT)
					{
						l_Item.Value.CheckForObjectiveConditionCompletion();

						if(l_Item.Value.IsFirstTimeAchievedThisAttempt)
						{
							CalculateSecObjRewardForSpecificObjective(l_Item.Value);

							CurrentFightMode.SaveSpecificObjectiveStars(l_Item.Value.SecondaryObjStrID, l_Item.Value.SecObjRewardEarned.StarReward);
							Player1InGameEvtMgr.MyController.LvlController.ChallengeNotifMgr.Enqueue(l_Item.Value.TextKeyID);
							SecureData.GameManager.Instance.UpdateResultInPlayerProfileForSpecificChallenges(l_Item.Value);

							l_Item.Value.IsRewardAddedBeforeResultCalculation = true;
						}
					}
				}
			}
		}
	}

	//-----------------------------------------------------------
	public void CalculateSecObjRewardForSpecificObjective(SecondaryObjective a_SecObj)
	{
		// Does not check m_CurrentFightMode for null; every caller checks it first.
		if(m_CurrentFightMode.ObjectiveKeys != "NULL")
		{
			switch(m_CurrentFightMode.FightType)
			{
			// Awards only when the stored stars for this ID are 0. Example: stored 0 and 2
			// available stars means the stored value becomes 2 and the earned reward becomes the
			// available one, while a later completion sees 2 and changes nothing. The
			// ObjCollection indexer throws if the ID is absent.
			case eFightType.LEAGUE_FIGHT      : if(a_SecObj.IsFirstTimeAchievedThisAttempt && m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] == 0)
												{
													m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] = a_SecObj.SecObjRewardAvailable.StarReward;
													CollectionCurrentFightSecObj[a_SecObj.SecondaryObjStrID].SecObjRewardEarned = a_SecObj.SecObjRewardAvailable;
												}
												break;

			case eFightType.GRIND_FIGHT		  : if(a_SecObj.IsFirstTimeAchievedThisAttempt && m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] == 0)
												{
													m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] = a_SecObj.SecObjRewardAvailable.StarReward;
													CollectionCurrentFightSecObj[a_SecObj.SecondaryObjStrID].SecObjRewardEarned = a_SecObj.SecObjRewardAvailable;
												}
												break;

			case eFightType.BOSS_FIGHT		  : if(a_SecObj.IsFirstTimeAchievedThisAttempt && m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] == 0)
												{
													m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] = a_SecObj.SecObjRewardAvailable.StarReward;
													CollectionCurrentFightSecObj[a_SecObj.SecondaryObjStrID].SecObjRewardEarned = a_SecObj.SecObjRewardAvailable;
												}
												break;

			// Wrangler, practice and survival fights award nothing here.
			case eFightType.WRANGLER_FIGHT	  : break;

			case eFightType.TUTORIAL_FIGHT	  : if(a_SecObj.IsFirstTimeAchievedThisAttempt && m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] == 0)
												{
													m_CurrentFightMode.ObjCollection[a_SecObj.SecondaryObjStrID] = a_SecObj.SecObjRewardAvailable.StarReward;
													CollectionCurrentFightSecObj[a_SecObj.SecondaryObjStrID].SecObjRewardEarned = a_SecObj.SecObjRewardAvailable;
												}
												break;

			case eFightType.PRACTICE_FIGHT	  : break;

			case eFightType.SURVIVAL_FIGHT	  : break;
			}
		}
	}

	//----------------------------------------------------------
	public void FightEnd()
	{
		
	}
	
	//----------------------------------------------------------
	public void FightWin()
	{

	}
}
