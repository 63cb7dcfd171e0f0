/// <summary>
/// Goals of winning while a passive ability (health venom, special venom or rage) is in effect,
/// the player's own (MY) or the opponent's (OPP).
/// </summary>
public class SecObjCatWinConditionPassiveActive : SecondaryObjective
{
	/// <summary>
	/// Whether this goal's passive type is in effect, following the last activation or deactivation
	/// event for that type.
	/// </summary>
	private bool m_isPassiveActive;

	public SecObjCatWinConditionPassiveActive(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		m_isPassiveActive = false;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		// OPP categories listen to player 2's manager and the rest to player 1's. Removal makes
		// the same choice, so it detaches from the same manager as long as the category does not
		// change between the two calls.
		InGameEventManager l_evtMgr = IsOpponentPassive() ? SecObjMgr.Player2InGameEvtMgr : SecObjMgr.Player1InGameEvtMgr;
		if (_bRegister)
		{
			l_evtMgr.m_MyPassiveActivated += OnPassiveActivated;
			l_evtMgr.m_MyPassiveDeactivated += OnPassiveDeactivated;
		}
		else
		{
			l_evtMgr.m_MyPassiveActivated -= OnPassiveActivated;
			l_evtMgr.m_MyPassiveDeactivated -= OnPassiveDeactivated;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		// Winning is always read from player 1's manager. The passive must still be active at the
		// moment of judging.
		if (m_isPassiveActive && SecObjMgr.Player1InGameEvtMgr.IsFightWon && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private bool IsOpponentPassive()
	{
		return m_eSecObjectiveCatID == eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_HEALTHVENOM_ACTIVE ||
			m_eSecObjectiveCatID == eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_SPVENOM_ACTIVE ||
			m_eSecObjectiveCatID == eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_RAGE_ACTIVE;
	}

	private void OnPassiveActivated(ePassiveType a_type)
	{
		// Events for other passive types are ignored, so rage turning on or off does not change a
		// health venom goal.
		if (a_type == SecObjCatPassiveAbilities.GetPassiveType(m_eSecObjectiveCatID))
		{
			m_isPassiveActive = true;
		}
	}

	private void OnPassiveDeactivated(ePassiveType a_type)
	{
		if (a_type == SecObjCatPassiveAbilities.GetPassiveType(m_eSecObjectiveCatID))
		{
			m_isPassiveActive = false;
		}
	}
}
