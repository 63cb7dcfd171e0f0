/*
 * Tracks which of five basic inputs player 1 has used in this attempt, and marks the goal met once
 * all five have been seen. RegisterCallBacks hooks CheckForControl to the player's combo-input
 * button events. CheckForControl stores each new listed input once. While the fight has no end
 * condition, it then runs the completion check, whose first success requests the no-condition
 * reward. InitializeCounts empties the stored set so each attempt starts fresh.
 */
using System.Collections.Generic;
using Custom.UFE;

/// <summary>
/// Goal of using every basic control at least once: a tap and a swipe in each of the four
/// directions.
/// </summary>
public class SecObjCatCheckControlList : SecondaryObjective
{
	/// <summary>
	/// The length of this array is the target: completion needs m_controlsUsed to hold all five
	/// entries.
	/// </summary>
	private static readonly ButtonPress[] m_controlList =
	{
		ButtonPress.Button1_Tap,
		ButtonPress.Button2_LeftSwipe,
		ButtonPress.Button3_RightSwipe,
		ButtonPress.Button4_UpSwipe,
		ButtonPress.Button5_DownSwipe
	};

	/// <summary>
	/// Holds each listed input at most once, so its Count is the number of distinct controls used;
	/// for example, tap, left swipe, tap gives 2.
	/// </summary>
	private List<ButtonPress> m_controlsUsed = new List<ButtonPress>();

	public SecObjCatCheckControlList(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_controlsUsed.Clear();
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress += CheckForControl;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress -= CheckForControl;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Count can only reach five when every listed input is stored, because CheckForControl
		// rejects unlisted and repeated presses.
		if (m_controlsUsed.Count == m_controlList.Length && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	public override void CheckForFirstTimeObjectiveCompletion()
	{
		base.CheckForFirstTimeObjectiveCompletion();

		if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			SecObjMgr.CalculateRewardNoConditionObjectives(this);
		}
	}

	private void CheckForControl(ButtonPress a_eButtonPress)
	{
		// Unlisted presses and presses already stored return early, so neither the set nor the
		// check is touched.
		if (System.Array.IndexOf(m_controlList, a_eButtonPress) < 0 || m_controlsUsed.Contains(a_eButtonPress))
		{
			return;
		}
		m_controlsUsed.Add(a_eButtonPress);

		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
