/// <summary>
/// The gestures the fight tutorial teaches and its hints show: a swipe (left, right, up), two swipes
/// (down then down, right then left, down then left), a tap or a two-finger tap. NONE: no hint.
/// </summary>
public enum SWIP_ARROW_DIRCTION
{
	NONE,
	LEFT,
	RIGHT,
	UP,
	DOWN_DOWN,
	RIGTH_LEFT,
	DOWN_LEFT,
	TAP,
	TAP_2FINGER
}
