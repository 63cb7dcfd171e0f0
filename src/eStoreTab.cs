/// <summary>
/// Store tabs numbered from 0, with Max equal to 6.
/// </summary>
public enum eStoreTab
{
	New,
	Zombies,
	Weapons,
	Armors,
	Next,
	Pack,
	Max
}
