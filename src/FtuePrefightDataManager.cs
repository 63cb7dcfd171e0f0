/// <summary>
/// Saves the phase reached in the prefight (boost, armor and weapon) tutorial.
/// </summary>
public class FtuePrefightDataManager : DataHandlerBase
{
	private const string KEY_CURRENT_PHASE = "_ftuePrefightPhase";

	/// <summary>
	/// Saves the phase.
	/// </summary>
	public void SetCurrentPhase(int a_phase)
	{
		DataUtility.SetInt(KEY_CURRENT_PHASE, a_phase);
	}
}
