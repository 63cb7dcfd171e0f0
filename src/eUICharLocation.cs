/// <summary>
/// Character display locations, with Max equal to 6, the count.
/// </summary>
public enum eUICharLocation
{
	Prefight,
	Store,
	Result,
	Bio,
	HomeScreen,
	Gacha_Screen,
	Max
}
