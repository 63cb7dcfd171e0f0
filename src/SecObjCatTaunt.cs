/*
 * Counts player 1's taunt button presses during an attempt and compares the total with IntParam.
 * InitializeCounts resets the counter, and RegisterCallBacks hooks it to the combo button event.
 * For NO_CONDITION objectives, each taunt triggers a judgement, so the first completion can be
 * paid during the fight.
 */
using Custom.UFE;

/// <summary>
/// Goal of taunting the opponent IntParam times.
/// </summary>
public class SecObjCatTaunt : SecondaryObjective
{
	private int m_tauntCount;

	public SecObjCatTaunt(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_tauntCount = 0;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		if (_bRegister)
		{
			// Every combo button press arrives here; CheckForTaunt keeps only the taunt button.
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress += CheckForTaunt;
		}
		else
		{
			SecObjMgr.Player1InGameEvtMgr.m_ProcessComboInputButtonPress -= CheckForTaunt;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Example: with IntParam 5, the fifth taunt meets the goal if the zombie and gear checks
		// also pass.
		if (m_tauntCount >= IntParam && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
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

	private void CheckForTaunt(ButtonPress a_eButtonPress)
	{
		// Any button other than taunt returns before the count changes.
		if (a_eButtonPress != ButtonPress.Button15_Taunt)
		{
			return;
		}
		m_tauntCount++;

		// The goal is re-judged only while it is unmet and the objective is a NO_CONDITION one.
		if (!m_bIsConditionAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
		{
			CheckForObjectiveConditionCompletion();
		}
	}
}
