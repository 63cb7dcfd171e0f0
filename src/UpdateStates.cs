/// <summary>
/// What the panel under a lab upgrade bar shows: the buy or refill buttons, the level the next
/// upgrade needs, or nothing once the last level is reached. Max shows none of them.
/// </summary>
public enum UpdateStates
{
	UpdatePossible,
	Lock_Msg,
	UpdateFull,
	Max
}
