/*
 * Relays player 1's fight events from the CharacterController base to the current in-game fight
 * mode, so the fight's state machine advances when this character reports progress. Most overrides
 * call the base first and then notify LvlController.CurrentInGameFightMode. The intro hooks hand
 * off to player 2's intro. The special-move end hooks notify only while the matching state is
 * still current. A rip-off finish runs as a chain: RIP text and voice, then rip-off and sunshine
 * bookkeeping in story and boss fights, then an optional sunshine fill, and finally
 * PlayWinAfterRipOff, which marks this player the winner and LvlController.P2Controller the loser.
 */
using Custom.UFE;
using UnityEngine;
using SecureData;
using HutongGames.PlayMaker;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Custom.UFE
{
    public class Player1Controller : CharacterController
	{
		protected override void Start()
		{
			base.Start ();
		}

        protected override void Update()
		{
			base.Update ();
		}

        protected override void LateUpdate()
        {
            base.LateUpdate();
        }

		protected override void FixedUpdate ()
		{
			base.FixedUpdate ();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override void MyInitializationDone()
		{
			base.MyInitializationDone();

			// Zombie passives are set up unconditionally, while weapon passives are skipped when
			// MyWeapon is null.
			MyZombieConfig.MyZombie.InitializePassives(this);

			if(MyZombieConfig.MyWeapon != null)
			{
				MyZombieConfig.MyWeapon.InitialiazeAndActivatePassives(this);
			}
		}

		public override void MyIntroFinish()
		{
			base.MyIntroFinish();
			// The intro is marked played before the hand-off. Player 2's intro then starts, so the
			// two intros run one after the other, and player 2's intro finish starts the
			// countdown.
			MyControlScript.introPlayed = true;
            LvlController.CurrentInGameFightMode.Player2IntroStart();
		}

		public override void MyIntroSkipped()
		{
			base.MyIntroSkipped();
			MyControlScript.introPlayed = true;
            // On a skip, player 2's intro start runs as a coroutine on this component rather than
            // as a direct call as in MyIntroFinish.
            StartCoroutine(LvlController.CurrentInGameFightMode.Player2IntroStartOnSkipEarlier());
		}

        public override void ILose()
        {
			base.ILose ();
        }

        public override void IWin()
        {
			base.IWin ();
            // Player 1 winning puts the fight mode into its player-1-win state, whereas player 2's
            // IWin sets the player-1-lose state.
            LvlController.CurrentInGameFightMode.SetStatePlayer1Win();
        }

        public override void MyWinFinish()
        {
			base.MyWinFinish ();
        }

        public override void GameTimerEnded()
        {
			base.GameTimerEnded ();
        }

        public override void MySpecialMove1Start()
        {
			base.MySpecialMove1Start();
            LvlController.CurrentInGameFightMode.Player1SpecialMove1Start_FightMode();
        }

        public override void MySpecialMove1End()
        {
			base.MySpecialMove1End();
            // The end notification goes out only while the fight mode is still in PLAYER1_SPMOVE1.
            // If the state has already moved on, a late end event does nothing. The two ends below
            // use the same guard for SPMOVE2 and SPMOVE3.
            if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE1)
            {
                LvlController.CurrentInGameFightMode.Player1SpecialMove1End_FightMode();
            }            
        }

        public override void MySpecialMove1Cancelled()
        {
			base.MySpecialMove1Cancelled ();
            LvlController.CurrentInGameFightMode.Player1SpecialMove1Cancelled_FightMode();
        }

        public override void MySpecialMove2Start()
        {
			base.MySpecialMove2Start ();
            LvlController.CurrentInGameFightMode.Player1SpecialMove2Start_FightMode();
        }

        public override void MySpecialMove2End()
        {
            if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE2)
            {
                LvlController.CurrentInGameFightMode.Player1SpecialMove2End_FightMode();
            }
        }

        public override void MySpecialMove2Cancelled()
        {
			base.MySpecialMove2Cancelled ();
            LvlController.CurrentInGameFightMode.Player1SpecialMove2Cancelled_FightMode();
        }

        public override void MySpecialMove3Start()
        {
			base.MySpecialMove3Start ();
            // Special move 3 is routed to the fight mode's QTE start rather than to a _FightMode
            // handler.
            LvlController.CurrentInGameFightMode.Player1SpecialMove3QTEStart();
        }

        public override void MySpecialMove3End()
        {
            if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE3)
            {
                LvlController.CurrentInGameFightMode.Player1SpecialMove3QTEEnd();
            }
        }

        public override void MySpecialMove3Cancelled()
        {
			base.MySpecialMove3Cancelled ();
            LvlController.CurrentInGameFightMode.Player1SpecialMove3Cancelled();
        }

		public override void MyProjectileFirstHit()
		{
			base.MyProjectileFirstHit();
		}

		public override void MyRipOffAnimationDone()
		{
			base.MyRipOffAnimationDone();
			// RIP text and voice fire for every fight type. Only main story and boss fights go on
			// to the bookkeeping and the possible sunshine fill.
			LvlController.InGameTextController.HUDController.InGameTextHandler.ShowRIP();
			LvlController.VoiceOverHandler.FireVo(eVOType.RESTINPIECES);

			if ( (SecureData.GameManager.Instance.CurrentFightMode.FightType == eFightType.MAIN_STORY) ||
				(SecureData.GameManager.Instance.CurrentFightMode.FightType == eFightType.BOSS_FIGHT))
			{
				// This runs before the check below, which reads RipOffCount and
				// CollectSunShineThisAttempt, the fields ManageSunShineAndRIP updates. Example: a
				// first rip-off that just awarded a positive bonus reads 1 and true, so the fill
				// plays. Any later rip-off reads 2 or more, so the win follows at once.
				ManageSunShineAndRIP();
			    if (SecureData.GameManager.Instance.CurrentFightMode.RipOffCount == 1 && SecureData.GameManager.Instance.CurrentFightMode.CollectSunShineThisAttempt)
			    {
			        MySunShineAnimationStart ();
			    }
			    else
			    {
			        PlayWinAfterRipOff();
			    }
			}
			else
			{
				PlayWinAfterRipOff();
			}
		}
		
		public override void MySunShineAnimationStart()
		{
			base.MySunShineAnimationStart();

			// MySunshineAnimationDone is the completion callback, so the win is deferred until the
			// fill finishes.
			LvlController.UIManager.HUDController.SunShine.StartSunShineFilling(MySunshineAnimationDone, 0f);
		}
		
		public override void MySunshineAnimationDone()
		{
			base.MySunshineAnimationDone();

			PlayWinAfterRipOff();
		}
		
		public override void PlayWinAfterRipOff()
		{
			// The outcome pair is issued together: this IWin sets the player-1-win state, then
			// player 2's ILose runs.
			base.PlayWinAfterRipOff();
			IWin();
			LvlController.P2Controller.ILose();
		}
		
		public override void MyEndGameKnockDownSequenceDone()
		{
			base.MyEndGameKnockDownSequenceDone();
			// Ends the fight with the same win/lose pair as PlayWinAfterRipOff, but without the
			// RIP or sunshine steps.
			IWin();
			LvlController.P2Controller.ILose();
		}

        /// <summary>
        /// Records a rip-off on the fight mode and the player profile. It then adds SunshineBonus
        /// only while IsSunShineCollected is false and sets that flag, so later rip-offs award
        /// nothing.
        /// </summary>
        private void ManageSunShineAndRIP()
        {
            FightModeBase l_CurFightMode = m_LevelController.GameMgr.CurrentFightMode;
            PlayerProfile l_refPlayerProfile = m_LevelController.GameMgr.PlayerProfile;
            l_CurFightMode.IsRipOffDone = true;
            // The increment comes before UpdateRipOffData, so the profile receives the new count.
            l_CurFightMode.RipOffCount++;

            l_refPlayerProfile.RipOff.UpdateRipOffData(l_CurFightMode);
            
			if (l_CurFightMode.IsSunShineCollected == false && l_CurFightMode.SunshineBonus > 0)
			{
				SunShineSystem l_SunShine = l_refPlayerProfile.SunShine;
                // Example: Collected 10 plus a bonus of 5 becomes 15 and is saved at once. A bonus
                // of 0 skips the award and leaves both flags unchanged.
                l_SunShine.Collected = l_SunShine.Collected +  l_CurFightMode.SunshineBonus;

				l_refPlayerProfile.SunShine.SaveStats();
                l_CurFightMode.IsSunShineCollected = true;
                l_CurFightMode.CollectSunShineThisAttempt = true;
			}
        }

        #region PRESSED_MOBILE_UI_BUTTONS
		/// <summary>
		/// Every button override in this region only calls the base, so input handling for player 1
		/// is CharacterController's.
		/// </summary>
		public override void MyVirtualInputPressed(ButtonPress _engineBtnName)
		{
			base.MyVirtualInputPressed(_engineBtnName);
		}

		protected override void MyButton1_TapPressed()
		{
			base.MyButton1_TapPressed();
		}
		
		protected override void MyButton2_LeftSwipePressed()
		{
			base.MyButton2_LeftSwipePressed();
		}
		
		protected override void MyButton3_RightSwipePressed()
		{
			base.MyButton3_RightSwipePressed();
		}
		
		protected override void MyButton4_UpSwipePressed()
		{
			base.MyButton4_UpSwipePressed();
		}
		
		protected override void MyButton5_DownSwipePressed()
		{
			base.MyButton5_DownSwipePressed();
		}

		protected override void MyButton8_TwoFingerHoldPressed()
		{
			base.MyButton8_TwoFingerHoldPressed();
		}

		protected override void MyButton9_Special1Pressed()
		{
			base.MyButton9_Special1Pressed();
		}

		protected override void MyButton10_Special2Pressed()
		{
			base.MyButton10_Special2Pressed();
		}

		protected override void MyButton13_Special3Pressed()
		{
			base.MyButton13_Special3Pressed();
		}
        #endregion PRESSED_MOBILE_UI_BUTTONS

        #region NORMAL_ANIMATION_STATE_CHANGED
		public override void MyNewAnimationStarted(eAnimationMovesState _AnimState)
		{
			base.MyNewAnimationStarted(_AnimState);

			// The FTUE manager, when the level has one, sees each animation start before the
			// rip-off check.
			if(m_LevelController.CurrentFTUEMgr != null)
			{
				m_LevelController.CurrentFTUEMgr.MyAnimationStarted(_AnimState);
			}
			// The braceless if below is the body of this one. KnockDownPart1Initiated runs only
			// when the state is PLAYER1_RIP_OFF_QTE_FAIL and the animation is basicAttack_4 or
			// basicAttack_4_weapon. The cast requires CurrentState to be an
			// InGameStatePlayer1RipOffFail whenever that id is set; otherwise it throws
			// InvalidCastException.
			if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL)
			if( (_AnimState == eAnimationMovesState.basicAttack_4)			||
               (_AnimState == eAnimationMovesState.basicAttack_4_weapon)		)
			{
				((InGameStatePlayer1RipOffFail)(LvlController.CurrentInGameFightMode.CurrentState)).KnockDownPart1Initiated();
			}
		}

		//Happens when the action states have completed. Reset to Idle for example.
		public override void MyActionMoveCompleted(eAnimationMovesState _AnimState)
		{
			base.MyActionMoveCompleted(_AnimState);

			if(m_LevelController.CurrentFTUEMgr != null)
			{
				m_LevelController.CurrentFTUEMgr.MyActionMoveCompleted(_AnimState);
			}

			// Completed actions reach the rip-off QTE state only while PLAYER1_RIP_OFF_QTE is
			// current. The cast to InGameStatePlayer1RipOff carries the same id-to-type
			// requirement.
			if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE)
			{
                ((InGameStatePlayer1RipOff)(m_LevelController.CurrentInGameFightMode.CurrentState)).MyActionMoveCompleted(_AnimState);
			}
		}
        #endregion NORMAL_ANIMATION_STATE_CHANGED

		public override void QTE_ShowNextInputDirn(InputReferences a_inputRef, float a_disableDur)
		{
			base.QTE_ShowNextInputDirn (a_inputRef, a_disableDur);
            // The next input direction and its disable duration go on to the fight mode after the
            // base handling. Player 2's override keeps only the base call.
            LvlController.CurrentInGameFightMode.QTE_ShowNextInputDirn(a_inputRef, a_disableDur);
		}

		public override void QTE_HideNextInputDirn()
		{
			base.QTE_HideNextInputDirn ();
            LvlController.CurrentInGameFightMode.QTE_HideNextInputDirn();
		}

    }
}
