/// <summary>
/// The first three values match eTakeToStore's per-class store entries: BRUTE, MAULER and STALKER
/// take 0 to 2.
/// </summary>
public enum eZombieFightType
{
	BRUTE,
	MAULER,
	STALKER,
	CLASS_FREE,
	ANY
}
