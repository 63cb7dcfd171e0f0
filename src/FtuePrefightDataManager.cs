/// <summary>
/// Saves the phase reached in the prefight (boost, armor and weapon) tutorial.
/// </summary>
public class FtuePrefightDataManager : DataHandlerBase
{
	private const string KEY_CURRENT_PHASE = "_ftuePrefightPhase";

	/// <summary>
	/// The saved phase; 0 on a new save.
	/// </summary>
	public int CurrentPhase
	{
		get { return DataUtility.GetInt(KEY_CURRENT_PHASE, 0); }
	}

	/// <summary>
	/// Saves the phase.
	/// </summary>
	public void SetCurrentPhase(int a_phase)
	{
		DataUtility.SetInt(KEY_CURRENT_PHASE, a_phase);
	}
}
