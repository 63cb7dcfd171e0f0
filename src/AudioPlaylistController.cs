using UnityEngine;

/// <summary>
/// The menu's music: the league map has its own playlist, which plays while the league screen is
/// shown and no popup covers it.
/// </summary>
public class AudioPlaylistController : MonoBehaviour
{
	[SerializeField]
	private string m_leaguePlaylist = "LeaguePlaylist";

	[SerializeField]
	private string m_menuPlaylist = "MenuPlaylist";

	/// <summary>
	/// Switches the music to the league playlist (true) or the menu playlist (false).
	/// </summary>
	public void ToggleLeagueState(bool a_isLeague)
	{
		MasterAudio.ChangePlaylistByName(a_isLeague ? m_leaguePlaylist : m_menuPlaylist);
	}

	#region Zombie sounds
	System.Collections.Generic.Dictionary<Custom.UFE.Player, string> m_zombieSoundGroups = new System.Collections.Generic.Dictionary<Custom.UFE.Player, string>();

	/// <summary>The sounds of the zombie a_zombieKey play in a_player's slot.</summary>
	public void LoadSoundGroup(string a_zombieKey, Custom.UFE.Player a_player)
	{
		m_zombieSoundGroups[a_player] = a_zombieKey;
	}

	/// <summary>Plays the taunt of a clip for the zombie a_zombieKey.</summary>
	public void PlayTauntSound(string a_clipName, string a_zombieKey)
	{
		MasterAudio.PlaySound(a_zombieKey, 1f, null, 0f, a_clipName);
	}

	/// <summary>The zombie in a_player's slot falls silent.</summary>
	public void StopZombieSound(Custom.UFE.Player a_player)
	{
		m_zombieSoundGroups.Remove(a_player);
	}
	#endregion
}
