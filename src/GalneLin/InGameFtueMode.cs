/*
 * Runs the tutorial fight on the same nineteen-state machine as the other modes, but with a
 * shorter flow. After player 2's intro, a popup state delays the countdown, and a player 2
 * knockout goes straight to the win state instead of the rip-off QTE. Finishing knockdowns add
 * nothing to the base handling. End-of-fight work skips secondary objective rewards, coin effects
 * and challenge bonuses, but still unlocks the next fight and possibly the next league on a win.
 * The result screen decides when the in-game tutorial flag is cleared and persisted.
 */
namespace GalneLin
{
    using UnityEngine;
    using SecureData;

	public class InGameFtueMode : InGameFightModeBase
	{
		bool m_isFirstTimeInContinueToFight = true;

		public InGameFtueMode(LevelController a_LvlMgr) : base(a_LvlMgr)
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

		~InGameFtueMode()
		{

		}



		public override void OnUpdate()
		{
			base.OnUpdate();
		}

		/// <summary>
		/// Takes two calls to reach the countdown: from PLAYER2_INTRO it moves to
		/// FTUE_LUCREZIA_POPUP, and from that popup to COUNTDOWN321. In any other state the call
		/// does nothing, and the base version isn't called.
		/// </summary>
		public override void Start321CountDown()
		{

			switch (this.CurrentStateId)
			{
				case eInGameStates.PLAYER2_INTRO:
					m_stateMachine.ChangeState(eInGameStates.FTUE_LUCREZIA_POPUP);
					break;
				case eInGameStates.FTUE_LUCREZIA_POPUP:
					m_stateMachine.ChangeState(eInGameStates.COUNTDOWN321);
					break;
			}

		}


		/// <summary>
		/// Calls the base only when the current state isn't already PLAYER1_WIN_FIGHT, so a
		/// repeated call leaves the running win state untouched.
		/// </summary>
		public override void SetStatePlayer1Win() 
		{
			if (base.CurrentState.MyStateID != eInGameStates.PLAYER1_WIN_FIGHT)
			{
				base.SetStatePlayer1Win();
			}
		}

		/// <summary>
		/// Base result handling runs first. When ISResultFTUE is set, the in-game tutorial flag is
		/// cleared and written to the preference data. The stage then becomes FTUE_RESULT, unless
		/// it is already FTUE_COMPLET or FTUE_FORCE_COMPLETE, in which case the method returns and
		/// leaves the stage as it is.
		/// </summary>
		public override void SetStateResultScreen()
        {
            base.SetStateResultScreen();
            if (GameManager.Instance.ISResultFTUE)
            {
                GameManager.Instance.ISInGameFTUE = false;
                GameManager.Instance.MyFtueManager.FtuePrefData.SetGetIngameFtue = GameManager.Instance.ISInGameFTUE;

                if (GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET
                    || GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_FORCE_COMPLETE)
                {
                    return;
                }


                GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_RESULT;

            }
            else if (GameManager.Instance.CurrentFightMode.FightType == eFightType.TUTORIAL_FIGHT && GameManager.Instance.CurrentFightMode.FightWins > 1)
            {
                // In every other case, a tutorial fight clears the flag only once FightWins
                // exceeds 1: with 1 win the flag stays set, and with 2 it is cleared and saved.
                GameManager.Instance.ISInGameFTUE = false;
                GameManager.Instance.MyFtueManager.FtuePrefData.SetGetIngameFtue = GameManager.Instance.ISInGameFTUE;
            }
        }

        /// <summary>
        /// Unlike the fight and grind modes, a knockout in FIGHT or during a player 1 special move
        /// goes straight to the win state through the guarded SetStatePlayer1Win.
        /// </summary>
        public override void Player2HealthZero_FightMode()			// ONE SHOT ONE KILL! 
		{
			base.Player2HealthZero_FightMode();

			if (m_stateMachine.CurrentStateId == eInGameStates.FIGHT ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE1 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE2 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE3)
			{
				this.SetStatePlayer1Win();
			}

		}

		/// <summary>
		/// The knockdown and rip-off handlers only forward to the base, so no QTE-fail or rip-off
		/// state change happens in this mode.
		/// </summary>
		public override void Player1FinishingKnockDown1_FightMode()
		{
			base.Player1FinishingKnockDown1_FightMode();
		}

		public override void Player1FinishingKnockDown2_FightMode()
		{
			base.Player1FinishingKnockDown2_FightMode();
		}

		public override void Player1RipOff_FightMode()
		{
			base.Player1RipOff_FightMode();
		}

		/// <summary>
		/// Same wiring as the other modes: a separate event manager per player, built with the
		/// owner first and the opponent second, and shared with that player's boost manager.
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
		/// Wires objectives, scoring and text the same way as the fight mode, but does not register
		/// fight-specific objective callbacks and creates no coin VFX handler. Likewise,
		/// CalculateRemainingSecondaryObjectivesResults here unregisters neither. The event
		/// managers from AddInGameEventManagers must already exist.
		/// </summary>
		public override void AddObjectivesScoringAndTextHandlers()
		{
			base.AddObjectivesScoringAndTextHandlers();

			SecObjMgr.Player1InGameEvtMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			SecObjMgr.Player2InGameEvtMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;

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
		}


		public override void UnequipConsumedBoostsFightEnd()
		{
			base.UnequipConsumedBoostsFightEnd();
		}

		public override void CalculateFightInitSecondaryObjectivesResults()
		{
			base.CalculateFightInitSecondaryObjectivesResults();
		}

		/// <summary>
		/// Sends FightEnd to both players and manages fight-end stats before branching on whether
		/// player 1 is alive. Neither branch calculates secondary objective rewards.
		/// </summary>
		public override void CalculateRemainingSecondaryObjectivesResults()
		{
			base.CalculateRemainingSecondaryObjectivesResults();

			LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightEnd();
			LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightEnd();

			// Save all current fight related stats
			GameMgr.CurrentFightMode.MamageFightEndStats();

			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.ManageFightWinStats();

				// The next fight is flagged unlockable directly on GetNextFight's result, with no
				// FightMode cast. The current fight is then saved and the league check runs.
				GameMgr.CurrentGameMode.GetNextFight().CanBeUnLocked = true;
                
				GameMgr.CurrentFightMode.SaveFightStats();
				ManageLeagueUnlock();
			}
			else
			{
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.SaveFightStats();
			}
		}



		// dev comment: We may have to move this to GM for automatic logic regarding passing Fight mode results
		// e.g. : league time progression etc..
		private void ManageLeagueUnlock()
		{
			// See if Fight is last in the league
			if (GameMgr.CurrentFightMode.Index == (GameMgr.CurrentGameMode.AllFights.Count - 1))
			{
				// Let's do the required info update here for the lovely league manager
				LeagueMode linked = GameMgr.CurrentGameModeManager.GetNextLeague();
				// Runs only for the final fight: with AllFights.Count 3, Index 2 passes and Index
				// 1 does not. This version also sets IsLocked to false on the next league before
				// both leagues are saved.
				linked.IsLocked = false;
				linked.CanBeUnLocked = true;
				((LeagueMode)GameMgr.CurrentGameMode).IsFinished = true;
				((LeagueMode)GameMgr.CurrentGameMode).SaveStatus();
				linked.SaveStatus();
			}
		}

		private void SetCurrentLeague()
		{

		}

		/// <summary>
		/// Unregisters score callbacks first, then runs the fight-end, win or lose, and total
		/// calculations, with no challenge-bonus steps. The base method runs last.
		/// </summary>
		public override void CalculateScoringResults()
		{
			ScoreMgr.RegisterCallbacks(false);

			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				// Fight End Calculation
				ScoreMgr.FightEndCalculations();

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
