using UnityEngine;

/// <summary>
/// The menu's music: the league map has its own playlist, which plays while the league screen is
/// shown and no popup covers it.
/// </summary>
public class AudioPlaylistController : MonoBehaviour
{
	/// <summary>
	/// Switches between the league playlist (true) and the menu playlist (false). No audio device
	/// here, so nothing changes.
	/// </summary>
	public void ToggleLeagueState(bool a_isLeague)
	{
	}
}
