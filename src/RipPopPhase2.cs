/// <summary>
/// The rip-off tutorial's second phase: it shows the rip-off's quick-time event and waits for the
/// player's rip, after which the rip-off tutorial is done for good.
/// </summary>
public class RipPopPhase2 : FtuePhaseBase
{
	public override void SetThisPhase()
	{
		base.SetThisPhase();
		((RipPopFtueManager)m_ftueMag).LvlController.DisplayRipOffQTE_FTUE();
	}

	/// <summary>The rip is done: the tutorial's flag is cleared and saved, and the phase ends.</summary>
	public void End()
	{
		SecureData.GameManager.Instance.ISRipOffFTUE = false;
		SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetRipOffFtue = false;
		EndPhase();
	}
}
