namespace SecureData
{
	/// <summary>
	/// Stages of the first-time tutorial, in the order they are played. Saved by name.
	/// </summary>
	public enum eFtuePhases
	{
		FTUE_INGAME,
		FTUE_RESULT,
		FTUE_ZOMBIE_STORE,
		FTUE_ZOMBIE_UPGRADE,
		FTUE_ZOMBIE_WEAPON,
		FTUE_ZOMBIE_ARMOR,
		FTUE_PENDING,
		FTUE_COMPLET,
		FTUE_FORCE_COMPLETE,
		MAX
	}
}
