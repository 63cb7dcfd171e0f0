/// <summary>
/// Steps of the zombie-upgrade tutorial. Saved by name.
/// </summary>
public enum ZombieUpGradeStae
{
	UPGRADE,
	UPGRADE_BUY,
	UPGRADE_EVENT,
	UPGRADE_SKIP_TIMER,
	SP1,
	SP1_BUY,
	RATING,
	COMPLETE,
	MAX
}
