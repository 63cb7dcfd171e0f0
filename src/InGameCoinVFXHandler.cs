/*
 * Spawns a coin-hit effect at the collision point the first time each player 1 combo attack lands,
 * and ignores repeat hits of the same attack. InitializeCounts loads the effect and builds a fresh
 * table of per-attack flags. RegisterCallBacks hooks CheckForUniqueAttack to Player1InGameEvtMgr's
 * combo-collision event. Player1InGameEvtMgr must be set before RegisterCallBacks, and
 * InitializeCounts must run before any event arrives.
 */
using System.Collections.Generic;
using Custom.UFE;
using UnityEngine;
using BansheeGz.BGSpline.Components;

public class InGameCoinVFXHandler
{
	/// <summary>
	/// Maps each of the 28 combo states, plain and _weapon variants, to whether its effect has
	/// already spawned. The field is null until InitializeCounts runs.
	/// </summary>
	private Dictionary <eAnimationMovesState, bool>		m_DictUniqueAttackMonitor	= null;
	private InGameEventManager		m_Player1EvntMgr;
	public GameObject				m_hitCurrencyVFX;

	public InGameCoinVFXHandler()
    {
    }

	public InGameEventManager Player1InGameEvtMgr
	{
		get { return m_Player1EvntMgr; }
		set { m_Player1EvntMgr = value; }
	}

	~InGameCoinVFXHandler()
	{
		m_DictUniqueAttackMonitor = null;
	}

	public void InitializeCounts()
	{
		if(m_hitCurrencyVFX == null)
		{
			// The effect prefab is loaded only when not yet set, so repeated InitializeCounts
			// calls keep the loaded reference.
			m_hitCurrencyVFX = (GameObject)AssetBundles.LoadResource("14_CoinHitVFX/hit_grind_currency");
		}
		
		// A new dictionary replaces the old one. Calling InitializeCounts again therefore resets
		// every flag to false, and each attack can spawn its effect once more.
		m_DictUniqueAttackMonitor = new Dictionary<eAnimationMovesState, bool >();
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1_weapon						, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2_weapon						, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3_weapon						, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4_weapon						, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic				, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic_weapon		, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile_weapon			, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite				, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite_weapon		, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown_weapon			, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9_weapon						, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10_weapon					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11_weapon					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12_weapon					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13_weapon					, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14							, false);
		m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14_weapon					, false);
	}

	public void RegisterCallBacks(bool _bRegister)
	{
		// Each true call adds one subscription and each false call removes one, so the handler
		// runs once per outstanding registration.
		if (_bRegister)			Player1InGameEvtMgr.m_HandleIndividualComboAttacks_CollVector += CheckForUniqueAttack;
		else					Player1InGameEvtMgr.m_HandleIndividualComboAttacks_CollVector -= CheckForUniqueAttack;
	}

	private void CheckForUniqueAttack( eAnimationMovesState a_AnimState, Vector3 Coll_Vector)
	{
		// Example: comboAttack_3 hitting twice spawns one effect, at the first hit's point, while
		// comboAttack_3_weapon is a separate key with its own spawn. A state outside the 28 keys
		// makes the indexer throw KeyNotFoundException, so only these combo states may be raised
		// here.
		if(!m_DictUniqueAttackMonitor[a_AnimState])
		{
			m_DictUniqueAttackMonitor[a_AnimState] = true;
			// The effect is spawned unparented with a duration of 2, which Allocate hands to the
			// pooled object's DeactivateInTime timer.
			PoolManager.Instamce.SpawnObject(m_hitCurrencyVFX, Coll_Vector, null, false, false, 2f);
		}
		else
		{
			return;
		}
	}
}
