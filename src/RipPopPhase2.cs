/// <summary>
/// The rip-off tutorial's second phase: it waits for the player's rip-off, then ends.
/// </summary>
public class RipPopPhase2 : FtuePhaseBase
{
	public void End()
	{
		EndPhase();
	}
}
