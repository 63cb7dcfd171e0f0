/*
 * Relays player 2's fight events from the CharacterController base to the current in-game fight
 * mode, mirroring player 1's controller on the opponent side. Its intro hooks close the intro
 * sequence by starting the countdown. Its special-move end hooks first check this character's
 * life: at zero or below they report Player1SpecialWin; otherwise they notify the fight mode only
 * while the matching PLAYER2_SPMOVE state is current. The rip-off, sunshine, animation and QTE
 * hooks only call the base.
 */
using Custom.UFE;
using UnityEngine;

public class Player2Controller : CharacterController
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
		MyControlScript.introPlayed = true;
        // Player 2's intro is started by player 1's intro finish, so this call begins the
        // countdown once both intros are done.
        LvlController.CurrentInGameFightMode.Start321CountDown();
	}
	public override void MyIntroSkipped()
	{
		base.MyIntroSkipped();
		MyControlScript.introPlayed = true;
        // A skipped intro starts the countdown with a direct call, unlike player 1's skip path,
        // which uses a coroutine.
        LvlController.CurrentInGameFightMode.Start321CountDown();
	}

    public override void ILose()
    {
		base.ILose ();
    }

    public override void IWin()
    {
		base.IWin();
        // Player 2 winning sets the fight mode's player-1-lose state, the counterpart of player
        // 1's IWin.
        LvlController.CurrentInGameFightMode.SetStatePlayer1Lose();
    }

    public override void MyWinFinish()
    {
		base.MyWinFinish();
    }

    public override void GameTimerEnded()
    {
		base.GameTimerEnded ();
    }

    public override void MySpecialMove1Start()
    {
		base.MySpecialMove1Start();
        LvlController.CurrentInGameFightMode.Player2SpecialMove1Start_FightMode();
    }

    public override void MySpecialMove1End()
    {
		base.MySpecialMove1End();

		// The life check comes before the state guard. Example: currentLifePoints 0 goes to
		// Player1SpecialWin. At 40 with state PLAYER2_SPMOVE1 the normal end notification is sent,
		// and at 40 with any other state nothing happens.
		if(MyControlScript.myInfo.currentLifePoints <= 0)
		{
			LvlController.CurrentInGameFightMode.Player1SpecialWin();
		}
		else if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE1)
		{
           	LvlController.CurrentInGameFightMode.Player2SpecialMove1End_FightMode();
		}
    }

    public override void MySpecialMove1Cancelled()
    {
		base.MySpecialMove1Cancelled ();
        LvlController.CurrentInGameFightMode.Player2SpecialMove1Cancelled_FightMode();
    }

    public override void MySpecialMove2Start()
    {
		base.MySpecialMove2Start ();
        LvlController.CurrentInGameFightMode.Player2SpecialMove2Start_FightMode();
    }

    public override void MySpecialMove2End()
    {
		base.MySpecialMove2End();

		// Same life check and state guard as MySpecialMove1End, here against PLAYER2_SPMOVE2.
		// MySpecialMove3End repeats the pattern for PLAYER2_SPMOVE3 and the QTE end.
		if(MyControlScript.myInfo.currentLifePoints <= 0)
		{
			LvlController.CurrentInGameFightMode.Player1SpecialWin();
		}
		else if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE2)
		{
           	LvlController.CurrentInGameFightMode.Player2SpecialMove2End_FightMode();
		}
    }

    public override void MySpecialMove2Cancelled()
    {
		base.MySpecialMove2Cancelled ();
        LvlController.CurrentInGameFightMode.Player2SpecialMove2Cancelled_FightMode();
    }

    public override void MySpecialMove3Start()
    {
		base.MySpecialMove3Start ();
        // Special move 3 opens player 2's QTE in the fight mode rather than a _FightMode handler.
        LvlController.CurrentInGameFightMode.Player2SpecialMove3QTEStart();
    }

    public override void MySpecialMove3End()
    {
		base.MySpecialMove3End();

		if(MyControlScript.myInfo.currentLifePoints <= 0)
		{
			LvlController.CurrentInGameFightMode.Player1SpecialWin();
		}
		else if (LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE3)
		{
           	LvlController.CurrentInGameFightMode.Player2SpecialMove3QTEEnd();
		}
    }

    public override void MySpecialMove3Cancelled()
    {
		base.MySpecialMove3Cancelled ();
        LvlController.CurrentInGameFightMode.Player2SpecialMove3Cancelled();
    }

	public override void MyProjectileFirstHit()
	{
		base.MyProjectileFirstHit();
	}

	public override void MyRipOffAnimationDone()
	{
		// Rip-off and sunshine completion only call the base here. The rip-off win runs from
		// player 1's controller, which calls this controller's ILose.
		base.MyRipOffAnimationDone();
	}
	
	public override void MySunShineAnimationStart()
	{
		base.MySunShineAnimationStart();
	}
	
	public override void MySunshineAnimationDone()
	{
		base.MySunshineAnimationDone();
	}
	
	public override void PlayWinAfterRipOff()
	{
		base.PlayWinAfterRipOff();
	}
	
	public override void MyEndGameKnockDownSequenceDone()
	{
		base.MyEndGameKnockDownSequenceDone();
	}

	#region PRESSED_MOBILE_UI_BUTTONS
	/// <summary>
	/// The inputs and animation events below only reach the base handling. No FTUE or rip-off QTE
	/// forwarding happens for player 2.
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
	}
	
	public override void MyActionMoveCompleted(eAnimationMovesState _AnimState)
	{
		base.MyActionMoveCompleted(_AnimState);
	}
	#endregion NORMAL_ANIMATION_STATE_CHANGED
	
	public override void QTE_ShowNextInputDirn(InputReferences a_inputRef, float a_disableDur)
	{
		base.QTE_ShowNextInputDirn (a_inputRef, a_disableDur);
	}
	
	public override void QTE_HideNextInputDirn()
	{
		base.QTE_HideNextInputDirn ();
	}
}
