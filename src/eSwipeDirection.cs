/// <summary>
/// Swipe directions from 0, with NONE at -1 and MAX at 4.
/// </summary>
public enum eSwipeDirection
{
	NONE = -1,
	LEFT,
	RIGHT,
	UP,
	DOWN,
	MAX
}
