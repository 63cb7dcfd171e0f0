using Custom.UFE;

/// <summary>
/// The AI's input: what the AI's output handler and the auto movement ask for, pressed as engine
/// buttons for player 2.
/// </summary>
public class RalletecInputControllerPlayer2 : AbstractInputController
{
	public void OnAITap() { Press(ButtonPress.Button1_Tap); }
	public void OnAISwipeLeft() { Press(ButtonPress.Button2_LeftSwipe); }
	public void OnAISwipeRight() { Press(ButtonPress.Button3_RightSwipe); }
	public void OnAISwipeUp() { Press(ButtonPress.Button4_UpSwipe); }
	public void OnAISwipeDown() { Press(ButtonPress.Button5_DownSwipe); }
	public void OnAIDoubleSwipeDown() { Press(ButtonPress.Button7_DoubleSwipeDown); }
	public void OnAITwoFingerHold() { Press(ButtonPress.Button8_TwoFingerHold); }
	public void OnAIBlockRelease() { Release(ButtonPress.Button8_TwoFingerHold); }
	public void OnAISpecial1Press() { Press(ButtonPress.Button9_Special1); }
	public void OnAISpecial2Press() { Press(ButtonPress.Button10_Special2); }
	public void OnAISpecial3Press() { Press(ButtonPress.Button13_Special3); }
	public void OnAIMoveFwd() { Press(ButtonPress.Button11_Forward); }
	public void OnAIIdle() { Release(ButtonPress.Button11_Forward); }
}
