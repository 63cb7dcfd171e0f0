/*
 * Records the move of the hit that drops player 2's health to zero and, when checked, tests that
 * move against the kind named by the category. Player 2's health reports update m_opponentHealth.
 * Each following hit report stores its move until one arrives with health at or below zero, and
 * from then on the move is frozen. No handler here runs the completion check, so the result
 * depends on a caller of CheckForObjectiveConditionCompletion.
 */
using UnityEngine;
using Custom.UFE;

/// <summary>
/// Goals about the finishing move: the move of the hit that took the opponent's health to zero
/// must be of the named kind. Judged after the win.
/// </summary>
public class SecObjCatFinishingMoves : SecondaryObjective
{
	private float m_opponentHealth;
	private bool m_isOpponentDown;
	private eAnimationMovesState m_finishingMove;

	public SecObjCatFinishingMoves(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void InitializeCounts()
	{
		base.InitializeCounts();
		// Starts above any real health, so a hit reported before the first health report never
		// counts as the finishing one.
		m_opponentHealth = float.MaxValue;
		m_isOpponentDown = false;
		m_finishingMove = eAnimationMovesState.none;
	}

	public override void RegisterCallBacks(bool _bRegister)
	{
		base.RegisterCallBacks(_bRegister);

		// The opponent reports its health and then the hit that changed it.
		if (_bRegister)
		{
			SecObjMgr.Player2InGameEvtMgr.m_MyHealthAtSpecificValue += SetOpponentHealth;
			SecObjMgr.Player2InGameEvtMgr.m_MyDamageOnHit += SetOpponentHit;
		}
		else
		{
			SecObjMgr.Player2InGameEvtMgr.m_MyHealthAtSpecificValue -= SetOpponentHealth;
			SecObjMgr.Player2InGameEvtMgr.m_MyDamageOnHit -= SetOpponentHit;
		}
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		eAnimationMovesState l_move = GetUnarmedMove(m_finishingMove);
		bool l_isMet = false;
		// Categories not listed in this switch leave l_isMet false and are never met.
		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SPECIAL:
			l_isMet = l_move == eAnimationMovesState.sp1_noweapon || l_move == eAnimationMovesState.sp2_noweapon || l_move == eAnimationMovesState.sp3_noweapon;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP1:
			l_isMet = l_move == eAnimationMovesState.sp1_noweapon;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP2:
			l_isMet = l_move == eAnimationMovesState.sp2_noweapon;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP3:
			l_isMet = l_move == eAnimationMovesState.sp3_noweapon;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_CINEMATIC_BITE:
			l_isMet = l_move == eAnimationMovesState.comboAttack_7_CinematicBite;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_PROJECTILE_COMBO:
			l_isMet = l_move == eAnimationMovesState.comboAttack_6_Projectile;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_KNOCKDOWN_OPPONENT:
			l_isMet = l_move == eAnimationMovesState.comboAttack_8_KnockDown;
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_MEDIUM_ATTACK:
			l_isMet = IsMediumAttack(l_move);
			break;
		case eSecondaryObjectiveCategoryID.FINISHING_MOVE_CLASS_COMBO:
			l_isMet = IsClassCombo(l_move);
			break;
		}

		// m_isOpponentDown is required too, so a fight where no hit left health at zero fails even
		// if the stored move happens to match, for instance while it still holds none.
		if (m_isOpponentDown && l_isMet && CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}

	private void SetOpponentHealth(float a_health)
	{
		m_opponentHealth = a_health;
	}

	/// <summary>
	/// Keeps the move of each hit until one leaves the opponent without health.
	/// </summary>
	private void SetOpponentHit(float a_damage, Transform a_bodyPart, bool a_isBlocking, eAnimationMovesState a_move)
	{
		// Example: health 12 followed by a basic hit stores that move with the opponent still up.
		// Health 0 followed by an sp2_noweapon hit stores sp2_noweapon and latches down, so later
		// hits change nothing and FINISHING_MOVE_SP2 can be met.
		if (m_isOpponentDown)
		{
			return;
		}
		m_finishingMove = a_move;
		m_isOpponentDown = m_opponentHealth <= 0f;
	}
}
