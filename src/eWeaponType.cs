/// <summary>
/// Three weapon kinds, with MAX equal to 3, their count.
/// </summary>
public enum eWeaponType
{
	HAMMER,
	AXE,
	KNIFE,
	MAX
}
