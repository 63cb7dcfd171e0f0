using System.Collections.Generic;
using SecureData;

/// <summary>
/// The store suggestions shown when the menu opens after a lost fight. The table is read from
/// SuggestionSystemData/SuggestionSystemData, one "SuggestionID,ShowCard,TakeToStore,TitleKey,MsgKey"
/// a line ('#' lines skipped), in the order the suggestions are tried. A suggestion applies when the
/// player's profile has an item for its card: a weapon or armor to buy for the equipped zombie when it
/// has none, the equipped zombie's next health upgrade to buy, an owned zombie stronger than the
/// equipped one, or an unlocked zombie of the card's class to buy.
/// </summary>
public class SuggestionSystemManager
{
	List<string[]> m_suggestions = new List<string[]>();

	/// <summary>
	/// The zombie on the card of the suggestion picked last.
	/// </summary>
	Zombie m_zombieCard;

	/// <summary>
	/// Reads the suggestion table.
	/// </summary>
	public SuggestionSystemManager()
	{
		foreach (string[] l_cells in TextReaderBase.ReadRows(StringIdentifier.PATH_SUGGESTION_SYSTEM_INFO + StringIdentifier.FILE_SUGGESTION_INFO))
		{
			if (l_cells.Length >= 5)
			{
				m_suggestions.Add(l_cells);
			}
		}
	}

	/// <summary>The game manager of the moment.</summary>
	public GameManager GameMgr
	{
		get { return GameManager.Instance; }
	}

	/// <summary>The player's profile.</summary>
	public PlayerProfile PlayerProf
	{
		get { return GameMgr.PlayerProfile; }
	}

	/// <summary>The zombie the player has equipped.</summary>
	public Zombie EquippedZombieCardInfo
	{
		get { return PlayerProf.ZombieConfigMgr.SelectedZombieConfig.MyZombie; }
	}

	/// <summary>The cheapest weapon of the equipped zombie's class not bought yet, or null.</summary>
	public Equipment NewWeaponCardInfo
	{
		get
		{
			WeaponManager l_weapons = PlayerProf.Inventory.WeaponMgr;
			return l_weapons.GetWeaponFromKey(l_weapons.GetCheapestWeaponKey(EquippedZombieCardInfo.Type));
		}
	}

	/// <summary>The equipped zombie's armor when it is unlocked and not bought yet, or null.</summary>
	public Equipment NewArmorCardInfo
	{
		get
		{
			foreach (EquipmentBase l_item in PlayerProf.Inventory.ArmorMgr.ArmorCollection.Values)
			{
				Equipment l_armor = (Equipment)l_item;
				if (l_armor.ZombieKey == EquippedZombieCardInfo.Key && !l_armor.IsLocked && !l_armor.IsPurchased)
				{
					return l_armor;
				}
			}
			return null;
		}
	}

	/// <summary>The zombie on the card of the suggestion picked last (a new one, or an owned one).</summary>
	public Zombie NewZombieCardInfo
	{
		get { return m_zombieCard; }
	}

	/// <summary>The highest-level zombie the player owns above the equipped zombie's level, or null.</summary>
	public Zombie OwnedOtherZombieCardInfo
	{
		get
		{
			Zombie l_best = null;
			foreach (Zombie l_zombie in PlayerProf.Inventory.ZombieMgr.ZombieCollection.Values)
			{
				if (l_zombie.IsPurchased && l_zombie.GetZombieLevel() > (l_best != null ? l_best.GetZombieLevel() : EquippedZombieCardInfo.GetZombieLevel()))
				{
					l_best = l_zombie;
				}
			}
			return l_best;
		}
	}

	/// <summary>
	/// After a lost fight, the first suggestion of the table that applies to the player's profile; null
	/// when none does, or when the last fight scored was won or none has ended yet.
	/// </summary>
	public SuggestionInfo GetSuggestion()
	{
		if (GameMgr.ScoreMgr.IsWin || GameMgr.ScoreMgr.FightTimeElapsed <= 0f)
		{
			return null;
		}
		foreach (string[] l_cells in m_suggestions)
		{
			eShowCard l_card = Utility.ParseEnum<eShowCard>(eShowCard.NO_CARD, l_cells[1]);
			if (HasCardItem(l_card))
			{
				return new SuggestionInfo(l_card, Utility.ParseEnum<eTakeToStore>(eTakeToStore.NONE_SPECIFIC, l_cells[2]),
					Utility.ParseEnum<eSuggMsgTitleKey>(eSuggMsgTitleKey.KEY_TXT_SUGG_TITLE_NONE, l_cells[3]),
					Utility.ParseEnum<eSuggSysMsgKey>(eSuggSysMsgKey.KEY_TXT_SUGG_MSG_NONE, l_cells[4]));
			}
		}
		return null;
	}

	/// <summary>
	/// Whether the profile has an item for the card; a zombie card's zombie is kept for NewZombieCardInfo.
	/// </summary>
	private bool HasCardItem(eShowCard a_card)
	{
		AbstractZombieConfig l_equipped = PlayerProf.ZombieConfigMgr.SelectedZombieConfig;
		switch (a_card)
		{
			case eShowCard.NEW_WEAPON_CARD:
				return l_equipped.MyWeapon == null && NewWeaponCardInfo != null;
			case eShowCard.NEW_ARMOR_CARD:
				return l_equipped.MyArmor == null && NewArmorCardInfo != null;
			case eShowCard.EQUIPPED_ZOMBIE_CARD:
				UpgradeBase l_upgrade = EquippedZombieCardInfo.NextHealthUpgrade;
				return l_upgrade != null && !l_upgrade.IsLocked && !l_upgrade.IsPurchased;
			case eShowCard.OWNED_OTHER_ZOMBIE_CARD:
				m_zombieCard = OwnedOtherZombieCardInfo;
				return m_zombieCard != null;
			case eShowCard.NEW_BRUTE_CARD:
				return FindNewZombie(eZombieType.BRUTE);
			case eShowCard.NEW_MAULER_CARD:
				return FindNewZombie(eZombieType.MAULER);
			case eShowCard.NEW_STALKER_CARD:
				return FindNewZombie(eZombieType.STALKER);
			case eShowCard.NO_CARD:
				return true;
		}
		return false;
	}

	/// <summary>
	/// Keeps the first unlocked zombie of the class on sale and not bought yet; false when there is none.
	/// </summary>
	private bool FindNewZombie(eZombieType a_type)
	{
		foreach (Zombie l_zombie in PlayerProf.Inventory.ZombieMgr.ZombieCollection.Values)
		{
			if (l_zombie.Type == a_type && l_zombie.IsOnSale && !l_zombie.IsLocked && !l_zombie.IsPurchased)
			{
				m_zombieCard = l_zombie;
				return true;
			}
		}
		return false;
	}
}
