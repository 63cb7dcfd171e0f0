/// <summary>
/// The quick-time events of a fight: the rip-off finisher, the double tap that softens an opponent's
/// special, and the taps that power up each of the player's specials.
/// </summary>
public enum eQTEType
{
	RIP,
	QTEDOUBLETAP,
	SP1QTE,
	SP2QTE,
	SP3QTE
}
