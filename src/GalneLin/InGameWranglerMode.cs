namespace GalneLin
{
	using UnityEngine;

	/// <summary>
	/// Wrangler fight: a side fight of a league opened by the wrangler level. It has no challenges; it
	/// scores and rewards the win or loss (in full the first time only) and unlocks nothing.
	/// </summary>
	public class InGameWranglerMode : InGameFightModeBase
	{
		public InGameWranglerMode(LevelController a_LvlMgr) : base(a_LvlMgr)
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

		public override void OnUpdate()
		{
			base.OnUpdate();
			UpdateGameTimer();
		}

		public override void Player2HealthZero_FightMode()
		{
			base.Player2HealthZero_FightMode();

			if (m_stateMachine.CurrentStateId == eInGameStates.FIGHT ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE1 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE2 ||
				m_stateMachine.CurrentStateId == eInGameStates.PLAYER1_SPMOVE3)
			{
				m_stateMachine.ChangeState(eInGameStates.PLAYER1_RIP_OFF_QTE);
			}
		}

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

		public override void Player1RipOff_FightMode()
		{
			base.Player1RipOff_FightMode();
			((InGameStatePlayer1RipOff)m_stateMachine.CurrentState).InitiateMyRipOffAnimation();
		}

		public override void AddInGameEventManagers()
		{
			base.AddInGameEventManagers();

			LvlController.P1Controller.MyControlScript.InGameEvtMgr = new InGameEventManager(LvlController.P1Controller, LvlController.P2Controller);
			LvlController.P2Controller.MyControlScript.InGameEvtMgr = new InGameEventManager(LvlController.P2Controller, LvlController.P1Controller);

			LvlController.P1Controller.MyBoostMgr.InGameEventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.P2Controller.MyBoostMgr.InGameEventMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;
		}

		public override void AddObjectivesScoringAndTextHandlers()
		{
			// No challenges: the objectives manager still holds another fight's, so it is not used.
			base.AddObjectivesScoringAndTextHandlers();

			ScoreMgr.ResetAllScores();
			ScoreMgr.CurrentFightMode = LvlController.GameMgr.CurrentFightMode;
			ScoreMgr.SecObjMgr = LvlController.GameMgr.SecObjMgr;
			ScoreMgr.InGameEventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			ScoreMgr.RegisterCallbacks(true);

			GameObject gameObj = GameObject.Find("(Game)");
			LvlController.InGameTextController = gameObj.AddComponent<InGameTextSystemController>();
			LvlController.InGameTextController.P1EventMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.InGameTextController.P2EventMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;
			LvlController.InGameTextController.RegisterCallbacksToEventMgr(true);
			LvlController.InGameTextController.HUDController = LvlController.UIManager.HUDController;
			ScoreMgr.InGameTextController = LvlController.InGameTextController;

			LvlController.CoinVFXHandler = new InGameCoinVFXHandler();
			LvlController.CoinVFXHandler.Player1InGameEvtMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			LvlController.CoinVFXHandler.InitializeCounts();
			LvlController.CoinVFXHandler.RegisterCallBacks(true);
		}

		public override void CalculateRemainingSecondaryObjectivesResults()
		{
			base.CalculateRemainingSecondaryObjectivesResults();

			LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightEnd();
			LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightEnd();

			GameMgr.CurrentFightMode.MamageFightEndStats();

			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightWin();
				GameMgr.CurrentFightMode.ManageFightWinStats();
			}
			else
			{
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightWin();
			}
			GameMgr.CurrentFightMode.SaveFightStats();

			LvlController.CoinVFXHandler.RegisterCallBacks(false);
		}

		public override void CalculateScoringResults()
		{
			// No challenge bonus: only the end, the win or loss, and the totals.
			ScoreMgr.RegisterCallbacks(false);

			ScoreMgr.FightEndCalculations();
			if (LvlController.P1Controller.HealthMgr.IsAlive)
			{
				ScoreMgr.FightWinCalculations();
			}
			else
			{
				ScoreMgr.FightLoseCalculations();
			}
			ScoreMgr.CalculateTotalRewardWithFightEndChallengesOnly();
			ScoreMgr.CalculateTotalRewardAllChallengesIncluded();

			base.CalculateScoringResults();
		}
	}
}
