/// <summary>
/// Counts the game's sessions, the measure the rating prompt goes by; the count is saved. From the
/// third session on the rating popup (StringIdentifier.POPUP_RATING_FEEDBACK) is due.
/// </summary>
public class AppRatingManager
{
	private const string KEY_SESSION_COUNT = "AppRatingSessionCount";

	/// <summary>
	/// Sessions a player plays before being asked for a rating.
	/// </summary>
	private const int SESSIONS_BEFORE_RATING = 3;

	/// <summary>
	/// Sessions started on this device, this one included.
	/// </summary>
	public int SessionCount
	{
		get { return DataSaveUtility.Instance.GetInt(KEY_SESSION_COUNT); }
	}

	/// <summary>
	/// Whether the rating popup is to be offered: the session count has reached the rule's.
	/// </summary>
	public bool IsRatingDue
	{
		get { return SessionCount >= SESSIONS_BEFORE_RATING; }
	}

	/// <summary>
	/// Counts a new session.
	/// </summary>
	public void SessionStart()
	{
		DataSaveUtility.Instance.SetInt(KEY_SESSION_COUNT, SessionCount + 1);
	}
}
