using SecureData;

/// <summary>
/// A wrangler fight, read from Fights/WranglerFights/&lt;key&gt;: a side fight of a league that opens
/// at the wrangler (player) level ReqWranglerLevel and has no challenges.
/// </summary>
public class WranglerFightMode : FightModeBase
{
	public WranglerFightMode(GameModeBase a_gameMode) : base(a_gameMode)
	{
	}
}
