using System.Collections.Generic;
using System.Linq;

using Custom.UFE;

/// <summary>
/// Counts distinct combos, comboAttack_4 to comboAttack_12, landed by player 1. Unarmed and weapon
/// versions are counted apart, and either group reaching IntParam is enough.
/// </summary>
public class SecObjCatCountDiffComboX : SecondaryObjective
{
	// Dictionary containing all the keys for the possible attacks
	private Dictionary<eAnimationMovesState, bool> m_DictUniqueAttackMonitor;

	// Constructor
	public SecObjCatCountDiffComboX(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID) { }

	// Destructor
	~SecObjCatCountDiffComboX() { m_DictUniqueAttackMonitor = null; }

	// Overriden Methods

	#region Public Methods

	public override void InitializeCounts() // Basic Objective
	{
		// call the base class version
		base.InitializeCounts();

		// A new dictionary on each call resets every flag to false for the new attempt.
		// InitializeCounts must run before the callback or the check uses this field.
		m_DictUniqueAttackMonitor = new Dictionary<eAnimationMovesState, bool>();

		// Basic attacks, combos 1 to 3, 13 and 14, and specials are flagged here but fall outside
		// both counted ranges.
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
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9_weapon, false);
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

		// Special attacks
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_weapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_weapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_noweapon, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_weapon, false);
	}
	public override void RegisterCallBacks(bool _bRegister) // Basic Objective
	{
		// call the base class version
		base.RegisterCallBacks(_bRegister);

		// Each call with true subscribes the handler once more, so register and unregister calls
		// must be paired.
		if (_bRegister)
		{
			// Listen to each individual attack performed by the player
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForUniqueAttack;
		}
		else
		{
			// Stop listening to individual attacks
			SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForUniqueAttack;
		}
	}

	/// <summary>
	/// The two groups are never added together. With IntParam 4, two unarmed plus two weapon combos
	/// fail, while four of either pass. The bounds compare enum values, so each range takes every
	/// key numerically between them in eAnimationMovesState, and reordering that enum changes what
	/// counts. The test is &gt;=, so IntParam 0 is met on any check.
	/// </summary>
	public override void CheckForObjectiveConditionCompletion() // Basic Objective
	{
		// call the base class version
		base.CheckForObjectiveConditionCompletion();

		// Check to see if enough of the combo attacks without weapon have been performed
		if (m_DictUniqueAttackMonitor.Count(d => (d.Key >= eAnimationMovesState.comboAttack_4 &&
												 d.Key <= eAnimationMovesState.comboAttack_12 &&
												 d.Value == true)) >= IntParam ||

			// Check to see if enough of the combo attacks with weapon have been performed
			m_DictUniqueAttackMonitor.Count(d => (d.Key >= eAnimationMovesState.comboAttack_4_weapon &&
												 d.Key <= eAnimationMovesState.comboAttack_12_weapon &&
												 d.Value == true)) >= IntParam)
		{
			// Check to see if special conditions needed by specific attacks are met
			if (CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
			{
				// Once this is set, CheckForUniqueAttack stops re-checking for the rest of the
				// attempt.
				m_bIsConditionAchievedThisAttempt = true;

				CheckForFirstTimeObjectiveCompletion();
			}
		}
	}
	public override void CheckForFirstTimeObjectiveCompletion() // Basic Objective
	{
		// call the base class version
		base.CheckForFirstTimeObjectiveCompletion();

		if (true == m_bIsFirstTimeAchievedThisAttempt)
		{
			// Just call the reward function for the reward
			if (eSecObjFightEndCondition.NO_CONDITION == SecObjFightEndCondition)
			{
				// Only objectives without a fight end condition are rewarded here, as soon as the
				// condition is met.
				SecObjMgr.CalculateRewardNoConditionObjectives(this);
			}
		}
	}

	#endregion

	#region Private/Protected Methods

	// Set the unique attack to a true, if not all the required attacks have been made, check again
	private void CheckForUniqueAttack(eAnimationMovesState a_AnimState)
	{
		// The indexer setter adds a missing key instead of throwing. Landing the same combo again
		// leaves both counts unchanged.
		m_DictUniqueAttackMonitor[a_AnimState] = true;

		// Sec Objective is not achieved yet and there is no fight end condition
		if (false == m_bIsConditionAchievedThisAttempt && eSecObjFightEndCondition.NO_CONDITION == SecObjFightEndCondition)
		{
			// Objectives with a fight end condition are never checked from here. Their check has
			// to come from a separate call to CheckForObjectiveConditionCompletion.
			CheckForObjectiveConditionCompletion();
		}
	}

	#endregion
}
