using System.Collections;
using Custom.UFE;
using SecureData;
using UnityEngine;

/// <summary>
/// The fight of one fight type, driven by a state machine: the intros, the 3-2-1 countdown, the fight
/// and its timer, the special moves with their quick-time events, the finisher, the win or loss and the
/// result. The modes add what their fight type settles: challenges, scoring, unlocks.
/// </summary>
public abstract class InGameFightModeBase
{
	protected LevelController m_objLevelController;
	protected InGameStateMachine m_stateMachine;
	float m_fightTimer;
	bool m_isTimerRunning;

	public InGameFightModeBase(LevelController a_LvlMgr)
	{
		m_objLevelController = a_LvlMgr;
		m_stateMachine = new InGameStateMachine(this);
	}

	#region Properties
	public LevelController LvlController
	{
		get { return m_objLevelController; }
	}

	public GameManager GameMgr
	{
		get { return GameManager.Instance; }
	}

	public SecondaryObjectivesManager SecObjMgr
	{
		get { return GameManager.Instance.SecObjMgr; }
	}

	public ScoringManager ScoreMgr
	{
		get { return GameManager.Instance.ScoreMgr; }
	}

	public InGameStateBase CurrentState
	{
		get { return m_stateMachine.CurrentState; }
	}

	public eInGameStates CurrentStateId
	{
		get { return m_stateMachine.CurrentStateId; }
	}

	/// <summary>Seconds left on the fight's clock.</summary>
	public float FightTimer
	{
		get { return m_fightTimer; }
		set { m_fightTimer = value; }
	}
	#endregion

	#region Frame
	public virtual void OnUpdate()
	{
		m_stateMachine.OnUpdate();
		if (LvlController.QTEMgr != null)
		{
			LvlController.QTEMgr.OnUpdate();
		}
	}

	public void OnLateUpdate()
	{
	}

	public void OnFixedUpdate()
	{
	}

	/// <summary>
	/// Runs the clock while it is running; at zero both fighters are told and the health managers
	/// decide who lost.
	/// </summary>
	protected void UpdateGameTimer()
	{
		if (!m_isTimerRunning || CurrentStateId != eInGameStates.FIGHT)
		{
			return;
		}
		m_fightTimer -= Time.deltaTime;
		LvlController.UIManager.HUDController.ShowTime(m_fightTimer);
		if (m_fightTimer <= 0f)
		{
			m_fightTimer = 0f;
			m_isTimerRunning = false;
			LvlController.P1Controller.GameTimerEnded();
			LvlController.P2Controller.GameTimerEnded();
		}
	}

	public void PauseGameTimer()
	{
		m_isTimerRunning = false;
	}

	public void ContinueGameTimer()
	{
		m_isTimerRunning = true;
	}
	#endregion

	#region Intro and countdown
	public virtual void Player1IntroStart()
	{
		m_stateMachine.ChangeState(eInGameStates.PLAYER1_INTRO);
		LvlController.RemoveLoadingSceneP1Intro();
		LvlController.P1Controller.MyControlScript.OnButtonPressed(ButtonPress.Button18_Intro);
	}

	public void Player2IntroStart()
	{
		m_stateMachine.ChangeState(eInGameStates.PLAYER2_INTRO);
		LvlController.P2Controller.MyControlScript.OnButtonPressed(ButtonPress.Button18_Intro);
	}

	/// <summary>After a skipped intro, player 2's starts once the opponent has appeared.</summary>
	public IEnumerator Player2IntroStartOnSkipEarlier()
	{
		yield return new WaitForSeconds(0.5f);
		Player2IntroStart();
	}

	public virtual void Start321CountDown()
	{
		m_stateMachine.ChangeState(eInGameStates.COUNTDOWN321);
	}

	/// <summary>The fight goes on: controls, AI, movement and the clock run.</summary>
	public void ResumeFight()
	{
		m_stateMachine.ChangeState(eInGameStates.FIGHT);
		LvlController.ContinueToFight(true);
	}

	/// <summary>The fighting stops: AI, movement and the clock halt and both fighters stand.</summary>
	public void StopFight()
	{
		LvlController.EnableAutoMovementAndAI(false);
		PauseGameTimer();
		LvlController.P1Controller.MyControlScript.EndGame();
		LvlController.P2Controller.MyControlScript.EndGame();
	}
	#endregion

	#region Special moves
	public void Player1SpecialMove1Start_FightMode() { StartSpecial(eInGameStates.PLAYER1_SPMOVE1, eQTEType.SP1QTE); }
	public void Player1SpecialMove1End_FightMode() { ResumeFight(); }
	public void Player1SpecialMove1Cancelled_FightMode() { CancelSpecial(); }
	public void Player1SpecialMove2Start_FightMode() { StartSpecial(eInGameStates.PLAYER1_SPMOVE2, eQTEType.SP2QTE); }
	public void Player1SpecialMove2End_FightMode() { ResumeFight(); }
	public void Player1SpecialMove2Cancelled_FightMode() { CancelSpecial(); }
	public void Player1SpecialMove3QTEStart() { StartSpecial(eInGameStates.PLAYER1_SPMOVE3, eQTEType.SP3QTE); }
	public void Player1SpecialMove3QTEEnd() { ResumeFight(); }
	public void Player1SpecialMove3Cancelled() { CancelSpecial(); }

	public void Player2SpecialMove1Start_FightMode() { StartSpecial(eInGameStates.PLAYER2_SPMOVE1, eQTEType.QTEDOUBLETAP); }
	public void Player2SpecialMove1End_FightMode() { ResumeFight(); }
	public void Player2SpecialMove1Cancelled_FightMode() { CancelSpecial(); }
	public void Player2SpecialMove2Start_FightMode() { StartSpecial(eInGameStates.PLAYER2_SPMOVE2, eQTEType.QTEDOUBLETAP); }
	public void Player2SpecialMove2End_FightMode() { ResumeFight(); }
	public void Player2SpecialMove2Cancelled_FightMode() { CancelSpecial(); }
	public void Player2SpecialMove3QTEStart() { StartSpecial(eInGameStates.PLAYER2_SPMOVE3, eQTEType.QTEDOUBLETAP); }
	public void Player2SpecialMove3QTEEnd() { ResumeFight(); }
	public void Player2SpecialMove3Cancelled() { CancelSpecial(); }

	/// <summary>
	/// A special holds the fight: AI, movement and clock stop while its quick-time event runs (the
	/// player's taps power up its own special; a double tap softens the opponent's).
	/// </summary>
	void StartSpecial(eInGameStates a_state, eQTEType a_qte)
	{
		m_stateMachine.ChangeState(a_state);
		LvlController.EnableAutoMovementAndAI(false);
		PauseGameTimer();
		LvlController.QTEMgr.StartQTEOfType(a_qte);
	}

	void CancelSpecial()
	{
		LvlController.QTEMgr.StopQTE();
		ResumeFight();
	}

	public void QTE_ShowNextInputDirn(InputReferences a_inputRef, float a_disableDur)
	{
		if (LvlController.QTEShowNextInput != null)
		{
			LvlController.QTEShowNextInput.ShowNextInput(a_inputRef, a_disableDur);
		}
	}

	public void QTE_HideNextInputDirn()
	{
		if (LvlController.QTEShowNextInput != null)
		{
			LvlController.QTEShowNextInput.HideNextInput();
		}
	}
	#endregion

	#region Fight end
	public virtual void Player2HealthZero_FightMode()
	{
	}

	public virtual void Player1FinishingKnockDown1_FightMode()
	{
	}

	public virtual void Player1FinishingKnockDown2_FightMode()
	{
	}

	public virtual void Player1RipOff_FightMode()
	{
	}

	/// <summary>Player 2's special ended with player 2 out of health.</summary>
	public void Player1SpecialWin()
	{
		SetStatePlayer1Win();
	}

	/// <summary>Player 1 won: the fighting stops and player 1 plays its win.</summary>
	public virtual void SetStatePlayer1Win()
	{
		StopFight();
		m_stateMachine.ChangeState(eInGameStates.PLAYER1_WIN_FIGHT);
		LvlController.P1Controller.MyControlScript.OnButtonPressed(ButtonPress.Button17_Win);
	}

	/// <summary>Player 1 lost: the fighting stops and player 2 plays its win.</summary>
	public void SetStatePlayer1Lose()
	{
		StopFight();
		m_stateMachine.ChangeState(eInGameStates.PLAYER1_LOSE_FIGHT);
		LvlController.P2Controller.MyControlScript.OnButtonPressed(ButtonPress.Button17_Win);
	}

	/// <summary>The win is played out: the result is worked out.</summary>
	public virtual void SetStateResultScreen()
	{
		m_stateMachine.ChangeState(eInGameStates.RESULT_SCREEN);
		LvlController.DoResultCalculation();
	}
	#endregion

	#region Setup and result
	/// <summary>The round is set up: the quick-time events of this fight get their manager.</summary>
	public virtual void AddInGameEventManagers()
	{
		LvlController.QTEMgr = new QTEManager(LvlController);
	}

	/// <summary>
	/// Once both fighters have their event managers: each fighter's health and gauge managers learn
	/// both fighters, their HUD and their events.
	/// </summary>
	public virtual void AddObjectivesScoringAndTextHandlers()
	{
		IngameHUDController l_hud = LvlController.UIManager.HUDController;
		SetUpManagers(LvlController.P1Controller, LvlController.P2Controller, l_hud.PlayerHud);
		SetUpManagers(LvlController.P2Controller, LvlController.P1Controller, l_hud.OpponentHud);
	}

	void SetUpManagers(CharacterController a_me, CharacterController a_opponent, IngameHUD a_hud)
	{
		a_me.HealthMgr.SetCharacterControllers(a_me, a_opponent);
		a_me.HealthMgr.SetMyHUD(a_hud);
		a_hud.MaxHealth = a_me.HealthMgr.MaxHealth;
		a_hud.CurrentHealth(a_me.HealthMgr.CurrentHealth, false);
		a_me.GaugeMgr.SetCharacterController(a_me, a_opponent);
		a_me.GaugeMgr.MyInGameEvtMgr = a_me.MyControlScript.InGameEvtMgr;
		a_me.GaugeMgr.SetDelegate(a_hud.ShowSP);
	}

	/// <summary>
	/// The boosts used in the fight are taken from the player's stock and unequipped, and the fight's
	/// battle uses are taken: brain power, and the weapon's and armour's durability.
	/// </summary>
	public virtual void UnequipConsumedBoostsFightEnd()
	{
		PlayerProfile l_profile = GameMgr.PlayerProfile;
		BoostManager l_boosts = l_profile.Inventory.BoostMgr;
		if (l_boosts.CurrentNormalBoost != null && l_boosts.CurrentNormalBoost.IsConsumed)
		{
			l_boosts.CurrentNormalBoost.ConsumeThisBoost();
			l_boosts.CurrentNormalBoost = null;
		}
		if (l_boosts.CurrentSPBoost != null && l_boosts.CurrentSPBoost.IsConsumed)
		{
			l_boosts.CurrentSPBoost.ConsumeThisBoost();
			l_boosts.CurrentSPBoost = null;
		}

		FightModeBase l_fight = GameMgr.CurrentFightMode;
		l_profile.BrainPowerFilledSlots = System.Math.Max(0, l_profile.BrainPowerFilledSlots - l_fight.ZombieBattleUse);
		FightMode l_leagueFight = l_fight as FightMode;
		AbstractZombieConfig l_config = LvlController.P1Controller.MyZombieConfig;
		if (l_leagueFight != null && l_config.MyWeapon != null)
		{
			l_config.MyWeapon.BattleSlots = System.Math.Max(0, l_config.MyWeapon.BattleSlots - l_leagueFight.WeaponBattleUse);
		}
		if (l_leagueFight != null && l_config.MyArmor != null)
		{
			l_config.MyArmor.BattleSlots = System.Math.Max(0, l_config.MyArmor.BattleSlots - l_leagueFight.ArmorBattleUse);
		}
	}

	public virtual void CalculateFightInitSecondaryObjectivesResults()
	{
	}

	public virtual void CalculateRemainingSecondaryObjectivesResults()
	{
	}

	public virtual void CalculateScoringResults()
	{
	}
	#endregion
}
