/*
 * Records which attack inputs player 1 performs in a fight and judges a restriction objective from
 * that record: avoid left swipes, down swipes or taps, or use right swipes only. InitializeCounts
 * builds the record with each listed input set to false, the registered combo input handler flips
 * entries to true, and CheckForObjectiveConditionCompletion reads the flags. Presses never run the
 * check themselves, so the verdict comes only when the check is called from outside this class.
 */
using UnityEngine;
using System.Collections.Generic;
using Custom.UFE;

public class SecObjCatAttackInputObjectives : SecondaryObjective {

	/// <summary>
	/// One flag per input; once true it stays true until InitializeCounts builds a new dictionary.
	/// </summary>
	private Dictionary<Custom.UFE.ButtonPress,bool> m_DictInputsForAttacksUsed;

	public SecObjCatAttackInputObjectives(eSecondaryObjectiveCategoryID _eAttackInputObj) : base(_eAttackInputObj)
	{

	}

	public override void InitializeCounts () 
	{
		base.InitializeCounts();

		// Building a new dictionary clears the previous attempt's flags, and it must exist before
		// any press or check reads it.
		m_DictInputsForAttacksUsed = new Dictionary<Custom.UFE.ButtonPress, bool>();
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button1_Tap, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button2_LeftSwipe, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button3_RightSwipe, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button4_UpSwipe, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button5_DownSwipe, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button6_DoubleSwipeUp, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button7_DoubleSwipeDown, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button8_TwoFingerHold, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button9_Special1, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button10_Special2, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button11_Forward, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button12_Backward, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button13_Special3, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button14_RipOff, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button15_Taunt, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button16_Groggy, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button17_Win, false);
		m_DictInputsForAttacksUsed.Add(ButtonPress.Button18_Intro, false);
	}

	public override void RegisterCallBacks (bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if(_bRegister)
		{
			// Only player 1's event manager is hooked here.
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress += ProcessComboInputButtonPress;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress -= ProcessComboInputButtonPress;
		}
	}

	public override void CheckForObjectiveConditionCompletion () 
	{
		base.CheckForObjectiveConditionCompletion();

		switch(m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.DO_NOT_USE_LEFT_SWIPES:

			Debug.Log("Left Swipes Used = " + m_DictInputsForAttacksUsed[ButtonPress.Button2_LeftSwipe]);

			// Passes only while the flag is still false; nothing in this class sets the achieved
			// flag back to false.
			if(!m_DictInputsForAttacksUsed[ButtonPress.Button2_LeftSwipe])
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_DOWN_SWIPES:

			Debug.Log("Down Swipes Used = " + m_DictInputsForAttacksUsed[ButtonPress.Button5_DownSwipe]);
			
			if(!m_DictInputsForAttacksUsed[ButtonPress.Button5_DownSwipe])
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;

		case eSecondaryObjectiveCategoryID.DO_NOT_USE_TAPS:

			Debug.Log("Taps Used = " + m_DictInputsForAttacksUsed[ButtonPress.Button1_Tap]);
			
			if(!m_DictInputsForAttacksUsed[ButtonPress.Button1_Tap])
			{
				m_bIsConditionAchievedThisAttempt = true;
				CheckForFirstTimeObjectiveCompletion();
			}
			break;
			
		case eSecondaryObjectiveCategoryID.USE_ONLY_RIGHT_SWIPES:

			// Starts true and can only be cleared: any use of the seven forbidden inputs, or no
			// right swipe at all, fails it. Inputs in neither branch, such as the specials,
			// forward, backward or taunt, do not matter, so right swipe plus Special1 passes while
			// right swipe plus one tap fails.
			bool bUsageSatisfied = true;

			foreach(Custom.UFE.ButtonPress eBtnNum in m_DictInputsForAttacksUsed.Keys)
			{
				if(eBtnNum == Custom.UFE.ButtonPress.Button1_Tap || eBtnNum == Custom.UFE.ButtonPress.Button2_LeftSwipe || eBtnNum == Custom.UFE.ButtonPress.Button4_UpSwipe ||
				   eBtnNum == Custom.UFE.ButtonPress.Button5_DownSwipe || eBtnNum == Custom.UFE.ButtonPress.Button8_TwoFingerHold || eBtnNum == Custom.UFE.ButtonPress.Button6_DoubleSwipeUp ||
				   eBtnNum == Custom.UFE.ButtonPress.Button7_DoubleSwipeDown)
				{
					if(m_DictInputsForAttacksUsed[eBtnNum])
					{
						bUsageSatisfied = false;
						break;
					}
					else
					{
						bUsageSatisfied = bUsageSatisfied && true;
					}
				}
				else if (eBtnNum == Custom.UFE.ButtonPress.Button3_RightSwipe)
				{
					if(m_DictInputsForAttacksUsed[eBtnNum])
					{
						bUsageSatisfied = bUsageSatisfied && true;
					}
					else
					{
						// A fight with no attack inputs therefore fails this case.
						bUsageSatisfied = false;
					}
				}
			}

			if(bUsageSatisfied)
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
	}

	private void ProcessComboInputButtonPress(Custom.UFE.ButtonPress a_eButtonPress)
	{
		// The dictionary indexer setter adds a missing key instead of throwing.
		m_DictInputsForAttacksUsed[a_eButtonPress] = true;
	}

}
