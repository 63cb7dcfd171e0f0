/// <summary>
/// Steps of the zombie-store tutorial. Saved by name.
/// </summary>
public enum ZombieStoreFtueState
{
	NONE,
	ZOMBIE_STORE,
	ZOMBIE_UPGRADE,
	ZOMBIE_WEAPONE,
	ZOMBIE_ARMOR,
	COMPLETE
}
