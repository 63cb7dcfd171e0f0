using System;
using UnityEngine;
using Custom.UFE;

/// <summary>
/// The in-fight event hub of one fighter. The fight scene (the fighter's control script, health,
/// gauge, boost and passive managers) raises its events, and challenges (SecObjCat*), scoring,
/// the coin effects and the AI listen to them. Each delegate is a public field, so listeners add
/// and remove handlers with += and -= and the fight code raises it directly, null-checked.
/// </summary>
public class InGameEventManager
{
	#region Variables
	private CharacterController m_myController;
	private float m_fightStartTime;
	private float m_fightEndTime;
	private bool m_isFightOver;
	private bool m_isFightWon;
	#endregion

	#region Attack events (this fighter attacking)
	/// <summary>Every move this fighter performs.</summary>
	public Action<eAnimationMovesState> m_HandleIndividualAttacks;
	/// <summary>Every combo move that connects, with the collision point.</summary>
	public Action<eAnimationMovesState, Vector3> m_HandleIndividualComboAttacks_CollVector;
	/// <summary>True for a hit that continues a run of hits, false when the run breaks.</summary>
	public Action<bool> m_HandleConsecutiveAttacks;
	/// <summary>Each input gesture that drives a move.</summary>
	public Action<ButtonPress> m_ProcessComboInputButtonPress;

	public Action m_ExecuteShortCinematicComboNoWeapon;
	public Action m_ExecuteShortCinematicComboWeapon;
	public Action m_ExecuteProjectileComboNoWeapon;
	public Action m_ExecuteProjectileComboWeapon;
	public Action m_ExecuteCinematicBiteComboNoWeapon;
	public Action m_ExecuteCinematicBiteComboWeapon;
	public Action m_ExecuteKnockDownComboNoWeapon;
	public Action m_ExecuteKnockDownComboWeapon;
	public Action m_ExecuteClassComboNoWeapon;
	public Action m_ExecuteClassComboWeapon;

	public Action m_ExecuteSpecialMove1_NoWeapon;
	public Action m_ExecuteSpecialMove1_Weapon;
	public Action m_ExecuteSpecialMove2_NoWeapon;
	public Action m_ExecuteSpecialMove2_Weapon;
	public Action m_ExecuteSpecialMove3_NoWeapon;
	public Action m_ExecuteSpecialMove3_Weapon;

	/// <summary>A special move's animation has ended.</summary>
	public Action m_SpecialMove1Completed;
	public Action m_SpecialMove2Completed;
	public Action m_SpecialMove3Completed;
	#endregion

	#region Defence events (this fighter attacked)
	/// <summary>This fighter blocked a hit.</summary>
	public Action m_IsInBlockReaction;
	/// <summary>This fighter blocked a projectile.</summary>
	public Action m_IsInProjectileBlockReaction;
	/// <summary>This fighter was hit by a projectile.</summary>
	public Action m_IsInProjectileReaction;
	/// <summary>This fighter blocked the opponent's special move.</summary>
	public Action m_MySpecialBlocked;
	#endregion

	#region Other events
	/// <summary>A boost (by its id, such as "HEALTH_REFILL") was used.</summary>
	public Action<string> m_BoostActivatedInFight;
	/// <summary>This fighter lost when the clock ran out.</summary>
	public Action m_MyLoseOnTimerEnd;
	/// <summary>One of this fighter's passive abilities took effect.</summary>
	public Action<ePassiveType> m_MyPassiveActivated;
	/// <summary>One of this fighter's passive abilities stopped.</summary>
	public Action<ePassiveType> m_MyPassiveDeactivated;

	/// <summary>This fighter's health after a hit.</summary>
	public Action<float> m_MyHealthAtSpecificValue;
	/// <summary>A hit on this fighter: damage, body part, whether blocking, the attacker's move.</summary>
	public Action<float, Transform, bool, eAnimationMovesState> m_MyDamageOnHit;
	/// <summary>Health this fighter lost outside hits (venom drain).</summary>
	public Action<float> m_MyHealthDepletion;
	/// <summary>The opponent's special move 1, 2 or 3 hit this fighter for maximum damage.</summary>
	public Action<int> m_MySpDamageMAXInReaction;
	/// <summary>This fighter's three special bars (0 to 1, 1 full) when one is full.</summary>
	public Action<float, float, float> m_MySPGaugeFilling;
	#endregion

	/// <summary>
	/// The hub of a_myController, fighting a_oppController (the fight's CharacterControllers).
	/// </summary>
	public InGameEventManager(CharacterController a_myController, CharacterController a_oppController)
	{
		m_myController = a_myController;
	}

	#region Properties
	/// <summary>This fighter's CharacterController.</summary>
	public CharacterController MyController
	{
		get { return m_myController; }
	}

	/// <summary>Whether this fighter won the fight (set by FightWin).</summary>
	public bool IsFightWon
	{
		get { return m_isFightWon; }
	}

	/// <summary>Seconds since FightStart, frozen at FightEnd.</summary>
	public float FightTimeElapsed
	{
		get { return (m_isFightOver ? m_fightEndTime : Time.time) - m_fightStartTime; }
	}
	#endregion

	#region Fight flow
	/// <summary>The fight starts: the clock starts and nothing is won yet.</summary>
	public void FightStart()
	{
		m_fightStartTime = Time.time;
		m_isFightOver = false;
		m_isFightWon = false;
	}

	/// <summary>The fight is over: the clock stops.</summary>
	public void FightEnd()
	{
		m_fightEndTime = Time.time;
		m_isFightOver = true;
	}

	/// <summary>This fighter won.</summary>
	public void FightWin()
	{
		m_isFightWon = true;
	}

	/// <summary>This fighter lost.</summary>
	public void FightLose()
	{
		m_isFightWon = false;
	}
	#endregion

	#region Monitors (called by the health and gauge managers)
	/// <summary>Reports this fighter's health after a hit.</summary>
	public void MonitorMyHealthAtSpecificValue(float a_currentHealth)
	{
		if (m_MyHealthAtSpecificValue != null)
			m_MyHealthAtSpecificValue(a_currentHealth);
	}

	/// <summary>Reports a hit on this fighter and the attacker's move.</summary>
	public void MonitorMyDamageOnHit(float a_damage, Transform a_bodyPart, bool a_isBlocking, eAnimationMovesState a_currentMoveState)
	{
		if (m_MyDamageOnHit != null)
			m_MyDamageOnHit(a_damage, a_bodyPart, a_isBlocking, a_currentMoveState);
	}

	/// <summary>Reports health this fighter lost outside hits.</summary>
	public void MonitorMyHealthDepletion(float a_healthToSubstract)
	{
		if (m_MyHealthDepletion != null)
			m_MyHealthDepletion(a_healthToSubstract);
	}

	/// <summary>
	/// Reports a maximum-damage special move taken, by its CharacterController.eSpecialMoves value
	/// (SP1, SP2, SP3 are 1, 2, 3).
	/// </summary>
	public void MonitorMySpDamageMAXInReaction(Enum a_specialMove)
	{
		if (m_MySpDamageMAXInReaction != null)
			m_MySpDamageMAXInReaction(Convert.ToInt32(a_specialMove));
	}

	/// <summary>Reports the three special bars when one is full.</summary>
	public void MonitorMySPGaugeFilling(float a_currentSp1Value, float a_currentSp2Value, float a_currentSp3Value)
	{
		if (m_MySPGaugeFilling != null)
			m_MySPGaugeFilling(a_currentSp1Value, a_currentSp2Value, a_currentSp3Value);
	}
	#endregion
}
