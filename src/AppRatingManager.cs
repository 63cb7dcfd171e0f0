/// <summary>
/// Counts the game's sessions, the measure the rating prompt goes by; the count is saved.
/// </summary>
public class AppRatingManager
{
	private const string KEY_SESSION_COUNT = "AppRatingSessionCount";

	/// <summary>
	/// Sessions started on this device, this one included.
	/// </summary>
	public int SessionCount
	{
		get { return DataSaveUtility.Instance.GetInt(KEY_SESSION_COUNT); }
	}

	/// <summary>
	/// Counts a new session.
	/// </summary>
	public void SessionStart()
	{
		DataSaveUtility.Instance.SetInt(KEY_SESSION_COUNT, SessionCount + 1);
	}
}
