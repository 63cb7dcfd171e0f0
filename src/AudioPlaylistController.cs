using UnityEngine;

/// <summary>
/// The menu's music: the league map has its own playlist, which plays while the league screen is
/// shown and no popup covers it.
/// </summary>
public class AudioPlaylistController : MonoBehaviour
{
	private bool m_isLeagueState;

	/// <summary>
	/// True while the league playlist is playing.
	/// </summary>
	public bool IsLeagueState
	{
		get { return m_isLeagueState; }
	}

	/// <summary>
	/// Switches between the league playlist (true) and the menu playlist (false). No audio device
	/// here, so only the choice is kept.
	/// </summary>
	public void ToggleLeagueState(bool a_isLeague)
	{
		m_isLeagueState = a_isLeague;
	}
}
