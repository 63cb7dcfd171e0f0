/// <summary>
/// What a fight icon on the league map stands for.
/// </summary>
public enum eIconType
{
	FIGHT,
	BOSS,
	GRIND,
	WRANGLER
}
