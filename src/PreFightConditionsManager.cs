using SecureData;

/// <summary>
/// Checks the current fight's entry conditions against the player's selected zombie: the zombie or
/// class the fight asks for, and whether a weapon may be held (knuckles only). The pre-fight screen
/// shows the result; the pre-fight screen and the fight scene apply the equipment rule.
/// </summary>
public class PreFightConditionsManager
{
	/// <summary>
	/// Which conditions the selected zombie meets; true means met.
	/// </summary>
	public class PreFightResult
	{
		/// <summary>The fight asks for no class, or for the selected zombie's class.</summary>
		public bool CharacterClassRes { get; set; }

		/// <summary>The fight asks for no zombie, or for the selected one.</summary>
		public bool SpecificCharacterRes { get; set; }

		/// <summary>The fight allows weapons, or the selected zombie holds none.</summary>
		public bool KnucklesOnlyRes { get; set; }
	}

	/// <summary>
	/// The result for the current fight and the selected zombie config.
	/// </summary>
	public PreFightResult CheckPreFightConditionsResult()
	{
		FightModeBase l_fight = GameManager.Instance.CurrentFightMode;
		PlayerZombieConfig l_config = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
		PreFightResult l_result = new PreFightResult();
		l_result.CharacterClassRes = l_fight.ZombieClass == eZombieType.MAX || l_fight.ZombieClass == l_config.MyZombie.Type;
		l_result.SpecificCharacterRes = l_fight.ZombieId == "NULL" || l_fight.ZombieId == l_config.MyZombie.Key;
		l_result.KnucklesOnlyRes = l_fight.KnucklesOnly != eFightEquipmentPermission.YES || l_config.MyWeapon == null;
		return l_result;
	}

	/// <summary>
	/// Applies what the fight allows: in a knuckles-only fight the selected zombie's weapon is
	/// taken off, and saved so.
	/// </summary>
	public void HandlePreFightConditions(PreFightResult a_result)
	{
		if (a_result.KnucklesOnlyRes == false)
		{
			PlayerZombieConfig l_config = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
			l_config.UnEquipWeapon();
			l_config.SaveEquippedWeapon();
		}
	}
}
