/// <summary>
/// How the rip-off finisher ended: the rip itself, a knock-down when the gestures failed (on the first
/// gesture or a later one), or nothing.
/// </summary>
public enum eFinishingMoves
{
	NONE,
	RIP,
	KNOCKDOWN1,
	KNOCKDOWN2
}
