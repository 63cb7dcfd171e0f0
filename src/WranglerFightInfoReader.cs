using SecureData;

/// <summary>
/// Builds one WranglerFightMode from Fights/WranglerFights/&lt;key&gt;, whose nodes are laid out as
/// in a grind fight file.
/// </summary>
public class WranglerFightInfoReader : GrindFightInfoReader
{
	public WranglerFightInfoReader(string a_path, eParserType a_resourceType, bool a_shouldCheckLocal, bool a_isFileEncrypted = false) :
	base(a_path, a_resourceType, a_shouldCheckLocal, false)
	{
	}

	/// <summary>
	/// Returns the wrangler fight a_fightKey of a_league, with its opponent and saved progress
	/// loaded.
	/// </summary>
	public override FightModeBase GetFightMode(string a_fightKey, LeagueMode a_league)
	{
		return ReadFightMode(new WranglerFightMode(a_league), a_fightKey);
	}
}
