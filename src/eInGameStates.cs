/// <summary>
/// The states of a fight, from loading through the intros, countdown, fighting, specials and the
/// rip-off finisher to the win or loss and the result.
/// </summary>
public enum eInGameStates
{
	INIT,
	FIGHT,
	PAUSED,
	PLAYER1_INTRO,
	PLAYER2_INTRO,
	COUNTDOWN321,
	PLAYER1_COMBO4_QTE,
	PLAYER1_SPMOVE1,
	PLAYER1_SPMOVE2,
	PLAYER1_SPMOVE3,
	PLAYER2_SPMOVE1,
	PLAYER2_SPMOVE2,
	PLAYER2_SPMOVE3,
	PLAYER1_RIP_OFF_QTE,
	PLAYER1_RIP_OFF_QTE_FAIL,
	PLAYER1_WIN_FIGHT,
	PLAYER1_LOSE_FIGHT,
	RESULT_SCREEN,
	FTUE_LUCREZIA_POPUP
}
