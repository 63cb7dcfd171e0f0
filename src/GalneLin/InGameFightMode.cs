/*
 * Drives a standard fight through a state machine holding the full set of fight states, and
 * advances the game timer on every update. Setup gives each player its own InGameEventManager and
 * shares it with that player's boost manager. Secondary objectives, scoring, floating text and
 * coin effects are then wired to those event managers, so AddInGameEventManagers has to run before
 * AddObjectivesScoringAndTextHandlers. When player 2's health reaches zero during normal play or a
 * player 1 special move, control passes to the rip-off QTE, and knockdown finishers go to the
 * QTE-fail state. At fight end, results branch on whether player 1 is still alive; a win also
 * handles the next fight, the league, a defeated zombie and boss crowns.
 */
namespace GalneLin
{
	using System.Collections.Generic;
	using UnityEngine;
	using SecureData;

	public class InGameFightMode : InGameFightModeBase
	{

		public InGameFightMode(LevelController a_LvlMgr) : base(a_LvlMgr)
		{
			// States are populated first and InitStates runs second on the same machine; the same
			// nineteen states are listed in each mode's constructor.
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

		~InGameFightMode()
		{

		}

		public override void Player1IntroStart()
		{
			base.Player1IntroStart();
		}



		public override void OnUpdate()
		{
			// UpdateGameTimer runs after the base update on each call; the FTUE mode's OnUpdate
			// does not call it.
			base.OnUpdate();
			UpdateGameTimer();
		}

		/// <summary>
		/// Base handling runs first. The switch to the rip-off QTE happens only when player 2 is
		/// finished off in FIGHT or in one of player 1's three special-move states. A zero-health
		/// event in any other state, such as a player 2 special move, leaves the current state
		/// unchanged.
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
		/// Both knockdown finishers end in PLAYER1_RIP_OFF_QTE_FAIL, and only after the base
		/// handler has run.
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
		/// The voice-over plays only when a handler exists; the rip-off animation is then started
		/// on the current state object. The cast requires that state to be an
		/// InGameStatePlayer1RipOff, otherwise an InvalidCastException is thrown.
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
		/// Each manager is built with its owner first and the opponent second. The boost manager
		/// receives the same instance rather than a new one, so boosts and control share one event
		/// stream per player.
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
		/// Reads the event managers assigned by AddInGameEventManagers, so that call must come
		/// first. GameObject.Find returns null when no active object named "(Game)" exists, and
		/// AddComponent would then throw.
		/// </summary>
		public override void AddObjectivesScoringAndTextHandlers()
		{
			base.AddObjectivesScoringAndTextHandlers();

			SecObjMgr.Player1InGameEvtMgr = LvlController.P1Controller.MyControlScript.InGameEvtMgr;
			SecObjMgr.Player2InGameEvtMgr = LvlController.P2Controller.MyControlScript.InGameEvtMgr;

			// Fight-specific objective callbacks are switched on here and switched off again in
			// CalculateRemainingSecondaryObjectivesResults.
			SecObjMgr.RegisterFightObjectivesSpecificCallbacks(true);

			ScoreMgr.ResetAllScores();

			ScoreMgr.CurrentFightMode = LvlController.GameMgr.CurrentFightMode;
			ScoreMgr.SecObjMgr = LvlController.GameMgr.SecObjMgr;
			// Scoring listens to player 1's event manager only.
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
			// A new coin handler is created on each setup; its callbacks are unregistered at the
			// end of CalculateRemainingSecondaryObjectivesResults.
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
		/// Order matters here. Objective callbacks are unregistered and both event managers receive
		/// FightEnd before the fight-end objectives are rewarded. Fight-end stats are then managed
		/// before the win/loss branch. Player 1 counts as the winner when HealthMgr.IsAlive is
		/// true.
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
				// On a win, the loser's FightLose fires before the winner's FightWin, followed by
				// win stats and the win-type objective rewards.
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.ManageFightWinStats();

				// Calculate FightWinType remaining objectives
				SecObjMgr.CalculateRewardFightWinTypeSecondaryObjectives();
				SecObjMgr.CalculateRewardFinishingMoveTypeObjectives();
				SecObjMgr.CalculateRewardWinConditionTypeObjectives();

				// The next fight is unlocked and saved before the current fight's stats are saved;
				// the league, zombie and crown checks follow.
				ManageNextFightUnlock();
				GameMgr.CurrentFightMode.SaveFightStats();
				ManageLeagueUnlock();
				ManageZombieUnlockOnDefeat();
				ManageCrownInfo();
			}
			else
			{
				LvlController.P1Controller.MyControlScript.InGameEvtMgr.FightLose();
				LvlController.P2Controller.MyControlScript.InGameEvtMgr.FightWin();

				GameMgr.CurrentFightMode.SaveFightStats();
			}

			// Pairs with the RegisterCallBacks(true) call in AddObjectivesScoringAndTextHandlers.
			LvlController.CoinVFXHandler.RegisterCallBacks(false);
		}

		/// <summary>
		/// Marks the following fight as unlockable and saves it right away. The cast throws
		/// InvalidCastException if GetNextFight returns something other than a FightMode.
		/// </summary>
		private void ManageNextFightUnlock()
		{
			FightMode linked = (FightMode)GameMgr.CurrentGameMode.GetNextFight();	// cheat, we know it's fight mode
			linked.CanBeUnLocked = true;
			linked.SaveFightStats();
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
				// Reached only for the last fight of the league, e.g. Index 4 when AllFights holds
				// 5. IsLocked is left untouched here; the current league is marked finished and saved.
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
		/// Score callbacks are unregistered before any totals are computed. Both branches run the
		/// same fight-end and challenge-bonus steps and the same two totals, and differ only in
		/// FightWinCalculations versus FightLoseCalculations. The base method runs last.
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

		/// <summary>
		/// Runs for boss fights only. Records a crown unlock keyed by the current league's key and
		/// the key of the player's selected zombie. It casts the game mode manager to LeagueManager
		/// and the game mode to LeagueMode.
		/// </summary>
		private void ManageCrownInfo() {
			// Crowns are unlocked on boss fights
			if(GameMgr.CurrentFightMode.FightType == eFightType.BOSS_FIGHT){
				string zombieKey = GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key;
				((LeagueManager)GameMgr.CurrentGameModeManager).CrownInfoManager.SetUnLockStatus(((LeagueMode)GameMgr.CurrentGameMode).Key,zombieKey);
			}
		}

		/// <summary>
		/// The opponent's zombie is looked up by key through the player's own zombie config
		/// manager. The flag is cleared and saved after the unlock is recorded, so beating the same
		/// zombie again does not add it a second time.
		/// </summary>
		private void ManageZombieUnlockOnDefeat() {
			Zombie currentDefeatedZombie = GameMgr.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(GameMgr.CurrentFightMode.OppZombieConfig.MyZombie.Key).MyZombie;
			// if new unlocked zombie is not in the list, add it
			if(currentDefeatedZombie.IsToUnlockOnDefeat){
				AddZombieUnlockOnDefeatInMonitorSystem(currentDefeatedZombie);	
				currentDefeatedZombie.IsToUnlockOnDefeat = false;
				currentDefeatedZombie.SaveUnlockOnDefeatStatus();
			}

		}
		/// <summary>
		/// MainUnlockList is copied into a local variable because C# cannot pass a property by ref.
		/// </summary>
		private void AddZombieUnlockOnDefeatInMonitorSystem(Zombie a_currentDefeatedZombie) {
			Dictionary<string, MonitorStructure> localUnlockList = GameMgr.MonitorSys.MainUnlockList;
			GameMgr.MonitorSys.AddItemUnlockInfo(ref localUnlockList,
			                                     a_currentDefeatedZombie.Key, true,
			                                     a_currentDefeatedZombie.EntityType);
		}
	}	
}
