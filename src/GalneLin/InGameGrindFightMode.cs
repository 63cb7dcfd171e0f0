/*
 * Runs a grind fight with the same states, game timer, rip-off QTE handling and setup as the
 * standard fight mode. Event managers are created per player before objectives, scoring, text and
 * coin VFX are wired to them. Fight-specific objective callbacks and coin callbacks are
 * unregistered during the end-of-fight pass. A win rewards the win-type, finishing-move and
 * win-condition objectives and saves the fight's stats, with no next-fight, league, zombie or
 * crown unlocks.
 */
namespace GalneLin
{
	using UnityEngine;
	using SecureData;

	public class InGameGrindFightMode : InGameFightModeBase
	{

		public InGameGrindFightMode(LevelController a_LvlMgr) : base(a_LvlMgr)
		{
			m_stateMachine.PopulateMyStateMachine(eInGameStates.INIT,
												    eInGameStates.FIGHT,
												    eInGameStates.PAUSED,
												    eInGameStates.PLAYER1_INTRO,
												    eInGameStates.PLAYER2_INTRO,
												    eInGameStates.COUNTDOWN321,
													eInGameStates.PLAYER1_COMBO4_QTE,
												    eInGameStates.PLAYER1_SPMOVE1,
													eInGameStates.PLAYER1_SPMOVE2,
													eInGameStates.PLAYER1_SPMOVE3,
													eInGameStates.PLAYER2_SPMOVE1,
													eInGameStates.PLAYER2_SPMOVE2,
													eInGameStates.PLAYER2_SPMOVE3,
													eInGameStates.PLAYER1_RIP_OFF_QTE,
													eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL,
													eInGameStates.PLAYER1_WIN_FIGHT,
													eInGameStates.PLAYER1_LOSE_FIGHT,
													eInGameStates.RESULT_SCREEN,
													eInGameStates.FTUE_LUCREZIA_POPUP
													);
			m_stateMachine.InitStates();
		}

		~InGameGrindFightMode()
		{

		}

		/// <summary>
		/// When player 2 reaches zero health in FIGHT or during a player 1 special move, control
		/// passes to the rip-off QTE; in any other state the current state is kept.
		/// </summary>
		public override void Player2HealthZero_FightMode()			// ONE SHOT ONE KILL! 
		{
			base.Player2HealthZero_FightMode();

			if(m_stateMachine.CurrentStateId == eInGameStates.FIGHT ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE1 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE2 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE3)
			{
				m_stateMachine.ChangeState(eInGameStates.PLAYER1_RIP_OFF_QTE);			// This is to override QTE for invulnerability lol
			}

		}

		/// <summary>
		/// Both finishing knockdowns land in PLAYER1_RIP_OFF_QTE_FAIL after the base handling.
		/// </summary>
		public override void Player1FinishingKnockDown1_FightMode()
		{
			base.Player1FinishingKnockDown1_FightMode();
			m_stateMachine.ChangeState(eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL);
		}

		public override void Player1FinishingKnockDown2_FightMode()
		{
			base.Player1FinishingKnockDown2_FightMode();
			m_stateMachine.ChangeState(eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL);
		}

		/// <summary>
		/// The voice-over fires only when a handler is present. The current state must be an
		/// InGameStatePlayer1RipOff, or the cast throws InvalidCastException.
		/// </summary>
		public override void Player1RipOff_FightMode()
		{
			base.Player1RipOff_FightMode();

			if (null != m_objLevelController.VoiceOverHandler)
			{
				m_objLevelController.VoiceOverHandler.FireVo(eVOType.NOOOOOO);
			}

			((InGameStatePlayer1RipOff)m_stateMachine.CurrentState).InitiateMyRipOffAnimation();


		}



		/// <summary>
		/// The game timer advances after the base update on every call.
		/// </summary>
		public override void OnUpdate()
		{
			base.OnUpdate();
			UpdateGameTimer();
		}

		/// <summary>
		/// Each player's boost manager shares the event manager created for that player, which is
		/// built with the owner first and the opponent second.
		/// </summary>
		public override void AddInGameEventManagers()
		{
			base.AddInGameEventManagers();

			LvlController.P1Controller.MyControlScript.InGameEvtMgr = new InGameEventManager(LvlController.P1Controller, LvlController.P2Controller);
			LvlController.P2Controller.MyControlScript.InGameEvtMgr = new InGameEventManager(LvlController.P2Controller, LvlController.P1Controller);

			LvlController.P1Controller.MyBoostMgr.InGameEventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.P2Controller.MyBoostMgr.InGameEventMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;
		}

		/// <summary>
		/// Requires AddInGameEventManagers to have run, since every handler here reads the
		/// per-player event managers. The scene also needs an active object named "(Game)";
		/// otherwise Find returns null and AddComponent throws.
		/// </summary>
		public override void AddObjectivesScoringAndTextHandlers()
		{
			base.AddObjectivesScoringAndTextHandlers();

			SecObjMgr.Player1InGameEvtMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			SecObjMgr.Player2InGameEvtMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;

			SecObjMgr.RegisterFightObjectivesSpecificCallbacks(true);

			ScoreMgr.ResetAllScores();

			ScoreMgr.CurrentFightMode = LvlController.GameMgr.CurrentFightMode;
			ScoreMgr.SecObjMgr = LvlController.GameMgr.SecObjMgr;
			ScoreMgr.InGameEventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			ScoreMgr.RegisterCallbacks(true);

			// Add in game text handler
			GameObject gameObj = GameObject.Find("(Game)");

			LvlController.InGameTextController = gameObj.AddComponent<InGameTextSystemController>();
			LvlController.InGameTextController.P1EventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.InGameTextController.P2EventMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;
			LvlController.InGameTextController.RegisterCallbacksToEventMgr(true);		// true = register / false = unregister
			LvlController.InGameTextController.HUDController = LvlController.UIManager.HUDController;

			// Register TextInGame Handler on ScoreMgr callback
			ScoreMgr.InGameTextController = LvlController.InGameTextController;
			// A new coin VFX handler is registered here and unregistered at the end of
			// CalculateRemainingSecondaryObjectivesResults.
			LvlController.CoinVFXHandler = new InGameCoinVFXHandler();
			LvlController.CoinVFXHandler.Player1InGameEvtMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.CoinVFXHandler.InitializeCounts();
			LvlController.CoinVFXHandler.RegisterCallBacks(true);
		}


		public override void UnequipConsumedBoostsFightEnd()
		{
			base.UnequipConsumedBoostsFightEnd();
		}

		public override void CalculateFightInitSecondaryObjectivesResults()
		{
			base.CalculateFightInitSecondaryObjectivesResults();
			SecObjMgr.CalculateRewardGameInitObjectives();
		}

		/// <summary>
		/// Callbacks are turned off and FightEnd is sent to both players before the fight-end
		/// objectives are rewarded and fight-end stats are managed. Whether player 1 is alive
		/// decides the win branch, where the loser's FightLose fires before the winner's FightWin.
		/// </summary>
		public override void CalculateRemainingSecondaryObjectivesResults()
		{
			base.CalculateRemainingSecondaryObjectivesResults();

			SecObjMgr.RegisterFightObjectivesSpecificCallbacks(false);

			LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightEnd();
			LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightEnd();

			// Calculate FightEndType remaining objectives
			SecObjMgr.CalculateRewardFightEndTypeSecondaryObjectives();

		

			// Save all current fight related stats
			GameMgr.CurrentFightMode.MamageFightEndStats();

			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.ManageFightWinStats();

				// Calculate FightWinType remaining objectives
				SecObjMgr.CalculateRewardFightWinTypeSecondaryObjectives();
				SecObjMgr.CalculateRewardFinishingMoveTypeObjectives();
				SecObjMgr.CalculateRewardWinConditionTypeObjectives();
                
				// The win path saves only the current fight's stats; nothing else is unlocked in
				// this mode.
				GameMgr.CurrentFightMode.SaveFightStats();
			}
			else
			{
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.SaveFightStats();
			}

			LvlController.CoinVFXHandler.RegisterCallBacks(false);
		}


		/// <summary>
		/// Score callbacks are unregistered before any computing starts. Both branches run the
		/// fight-end calculations and both challenge-bonus steps, then either the win or the lose
		/// calculations, then the two totals. The base method runs last.
		/// </summary>
		public override void CalculateScoringResults()
		{
			ScoreMgr.RegisterCallbacks(false);

			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				// Fight End Calculation
				ScoreMgr.FightEndCalculations();
				ScoreMgr.CalculateChallengeBonusOnlyFightEndChallenges();
				ScoreMgr.CalculateChallengeBonusAllChallenges();

				// Fight Win Calculations
				ScoreMgr.FightWinCalculations();

				// Final Calculations
				ScoreMgr.CalculateTotalRewardWithFightEndChallengesOnly();
				ScoreMgr.CalculateTotalRewardAllChallengesIncluded();
			}
			else
			{
				// Fight End Calculation
				ScoreMgr.FightEndCalculations();
				ScoreMgr.CalculateChallengeBonusOnlyFightEndChallenges();
				ScoreMgr.CalculateChallengeBonusAllChallenges();

				// Fight Lose Calculations
				ScoreMgr.FightLoseCalculations();

				// Final Calculations
				ScoreMgr.CalculateTotalRewardWithFightEndChallengesOnly();
				ScoreMgr.CalculateTotalRewardAllChallengesIncluded();
			}

			base.CalculateScoringResults();
		}
	}	
}
