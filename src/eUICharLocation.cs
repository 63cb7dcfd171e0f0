/// <summary>
/// The menu screens that show a zombie model, each with its own spot for it
/// (Player3DController's placements, in this order).
/// </summary>
public enum eUICharLocation
{
	HomeScreen,
	Store,
	Bio,
	Prefight,
	Gacha_Screen
}
