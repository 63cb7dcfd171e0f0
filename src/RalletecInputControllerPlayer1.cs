using Custom.UFE;
using UnityEngine;

/// <summary>
/// The player's input: the gestures the touch layer reports (tap, swipes, two-finger hold, the HUD's
/// special and taunt buttons, walking) pressed as engine buttons. While a quick-time event runs the
/// gestures go to it instead; with DisableUserInput, or outside the fight (the level's controls,
/// LevelController.m_goControls, off), they are dropped. Taps and swipes are also passed to
/// CallOnTap and CallBackSwipe, which the AI watches for spamming.
/// </summary>
public class RalletecInputControllerPlayer1 : AbstractInputController
{
	static readonly ButtonPress[] m_swipeButtons = { ButtonPress.Button2_LeftSwipe, ButtonPress.Button3_RightSwipe, ButtonPress.Button4_UpSwipe, ButtonPress.Button5_DownSwipe };
	static readonly ButtonPress[] m_specialButtons = { ButtonPress.Button9_Special1, ButtonPress.Button10_Special2, ButtonPress.Button13_Special3 };

	LevelController m_levelController;

	/// <summary>Called with each swipe's direction.</summary>
	public MyDelegates.DelegateVoidSingleParam<eSwipeDirection> CallBackSwipe;

	/// <summary>Called on each tap.</summary>
	public MyDelegates.DelegateVoid CallOnTap;

	/// <summary>While true the player's gestures are dropped.</summary>
	public bool DisableUserInput { get; set; }

	void Awake()
	{
		inputReferences = new InputReferences[]
		{
			new InputReferences(ButtonPress.Button1_Tap, "P1Button1_Tap"),
			new InputReferences(ButtonPress.Button2_LeftSwipe, "P1Button2_SwipeLeft"),
			new InputReferences(ButtonPress.Button3_RightSwipe, "P1Button3_SwipeRight"),
			new InputReferences(ButtonPress.Button4_UpSwipe, "P1Button4_SwipeUp"),
			new InputReferences(ButtonPress.Button5_DownSwipe, "P1Button5_SwipeDown"),
			new InputReferences(ButtonPress.Button8_TwoFingerHold, "P1Button8_TwoFingerHold"),
			new InputReferences(ButtonPress.Button9_Special1, "P1Button9_Special1"),
			new InputReferences(ButtonPress.Button10_Special2, "P1Button10_Special2"),
			new InputReferences(ButtonPress.Button13_Special3, "P1Button13_Special3"),
			new InputReferences(ButtonPress.Button15_Taunt, "P1Button15_Taunt"),
		};
	}

	public void OnTap()
	{
		if (CallOnTap != null)
		{
			CallOnTap();
		}
		Gesture(ButtonPress.Button1_Tap);
	}

	public void OnSwipe(eSwipeDirection a_direction)
	{
		if (CallBackSwipe != null)
		{
			CallBackSwipe(a_direction);
		}
		Gesture(m_swipeButtons[(int)a_direction]);
	}

	/// <summary>Two fingers put down (block) or lifted.</summary>
	public void OnTwoFingerHold(bool a_isHeld)
	{
		if (a_isHeld)
		{
			Gesture(ButtonPress.Button8_TwoFingerHold);
		}
		else
		{
			Release(ButtonPress.Button8_TwoFingerHold);
		}
	}

	/// <summary>The HUD's button of special move 1, 2 or 3.</summary>
	public void OnSpecialPressed(int a_special)
	{
		Gesture(m_specialButtons[a_special - 1]);
	}

	public void OnTauntPressed()
	{
		Gesture(ButtonPress.Button15_Taunt);
	}

	public void OnPlayerMoveForwardInput(bool a_isPressed)
	{
		Walk(ButtonPress.Button11_Forward, a_isPressed);
	}

	public void OnPlayerMoveBackwardInput(bool a_isPressed)
	{
		Walk(ButtonPress.Button12_Backward, a_isPressed);
	}

	void Walk(ButtonPress a_button, bool a_isPressed)
	{
		if (a_isPressed)
		{
			Press(a_button);
		}
		else
		{
			Release(a_button);
		}
	}

	void Gesture(ButtonPress a_button)
	{
		if (DisableUserInput)
		{
			return;
		}
		if (m_levelController == null)
		{
			m_levelController = GameObject.Find("(Level Controller)").GetComponent<LevelController>();
		}
		QTEManager l_qte = m_levelController.QTEMgr;
		if (l_qte != null && l_qte.ActiveQTE != null)
		{
			l_qte.OnInput(a_button);
			return;
		}
		if (m_levelController.m_goControls.activeSelf)
		{
			Press(a_button);
		}
	}
}
