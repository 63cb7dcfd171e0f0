using SecureData;

/// <summary>
/// A grind fight, read from Fights/GrindFights/&lt;key&gt;: a repeatable side fight of a league that
/// opens with the league fight named by FightUnlockKey and always pays its full reward.
/// </summary>
public class GrindFightMode : FightModeBase
{
	public GrindFightMode(GameModeBase a_gameMode) : base(a_gameMode)
	{
	}
}
