/// <summary>
/// Kind of a fight, read from a fight file's "type" node. It picks the in-fight mode, the reward
/// rules and whether challenges and sunshine apply.
/// </summary>
public enum eFightType
{
	TUTORIAL_FIGHT,
	LEAGUE_FIGHT,
	BOSS_FIGHT,
	GRIND_FIGHT,
	WRANGLER_FIGHT,
	PRACTICE_FIGHT,
	SURVIVAL_FIGHT,
	/// <summary>
	/// The main story's fights are the league fights, so this is the same value.
	/// </summary>
	MAIN_STORY = LEAGUE_FIGHT,
	MAX = 7
}
