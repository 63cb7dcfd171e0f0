/// <summary>
/// Store destinations; NONE_SPECIFIC is last at 6, while BRUTE_STORE is the default.
/// </summary>
public enum eTakeToStore
{
	BRUTE_STORE,
	MAULER_STORE,
	STALKER_STORE,
	ZOMBIE_DETAIL_STORE,
	EQUIPPED_ZOMBIETYPE_WEAPON_STORE,
	ARMOR_DETAIL_STORE,
	NONE_SPECIFIC
}
