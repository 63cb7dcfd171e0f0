/// <summary>
/// The game modes GameManager can hold a manager for; only LEAGUE is registered.
/// </summary>
public enum eGameMode
{
	LEAGUE,
	SURVIVAL,
	PRACTICE,
	MAX
}
