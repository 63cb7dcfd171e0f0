using Custom.UFE;

/// <summary>
/// The rip-off finisher after player 2's health runs out: both fighters stop, the rip-off gestures are
/// asked for, and on success player 1 plays the rip-off, whose end is reported to player 1.
/// </summary>
public class InGameStatePlayer1RipOff : InGameStateBase
{
	public InGameStatePlayer1RipOff(eInGameStates a_stateId, InGameFightModeBase a_fightMode) : base(a_stateId, a_fightMode)
	{
	}

	public override void OnEnter()
	{
		m_fightMode.StopFight();
		LvlController.StartRipOffQTE();
	}

	/// <summary>Player 1 plays the rip-off move.</summary>
	public void InitiateMyRipOffAnimation()
	{
		LvlController.P1Controller.MyControlScript.OnButtonPressed(ButtonPress.Button14_RipOff);
	}

	public void MyActionMoveCompleted(eAnimationMovesState a_animState)
	{
		if (a_animState == eAnimationMovesState.ripoff_noweapon || a_animState == eAnimationMovesState.ripoff_weapon)
		{
			LvlController.P1Controller.MyRipOffAnimationDone();
		}
	}
}
