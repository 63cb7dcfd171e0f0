using System.Collections.Generic;
using SecureData;

/// <summary>
/// The store suggestions shown after fights. The table is read from
/// SuggestionSystemData/SuggestionSystemData, one
/// "SuggestionID,Trigger,ShowCard,TakeToStore,TitleKey,MsgKey" a line ('#' lines skipped), and the
/// cards the popup shows are read from the player's profile.
/// </summary>
public class SuggestionSystemManager
{
	Dictionary<string, string[]> m_suggestions = new Dictionary<string, string[]>();

	/// <summary>
	/// Reads the suggestion table.
	/// </summary>
	public SuggestionSystemManager()
	{
		foreach (string[] l_cells in TextReaderBase.ReadRows(StringIdentifier.PATH_SUGGESTION_SYSTEM_INFO + StringIdentifier.FILE_SUGGESTION_INFO))
		{
			if (l_cells.Length < 6)
				continue;
			m_suggestions[l_cells[0]] = l_cells;
		}
	}

	/// <summary>The game manager of the moment.</summary>
	public GameManager GameMgr
	{
		get { return GameManager.Instance; }
	}

	/// <summary>The player's profile.</summary>
	public PlayerProfile PlayerProf
	{
		get { return GameMgr.PlayerProfile; }
	}

	/// <summary>The zombie the player has equipped.</summary>
	public Zombie EquippedZombieCardInfo
	{
		get { return PlayerProf.ZombieConfigMgr.SelectedZombieConfig.MyZombie; }
	}
}
