/*
 * Builds zombie definitions from an XML resource read through XMLReaderBase, either as a runtime
 * Zombie or by filling a ZombieSO. For a zombie key, each value's node path is "root/" plus the
 * key plus a fixed suffix field, and the node text is converted with the Utility parse helpers.
 * Upgrade, brain-power and special-move collections are built by listing the child node names
 * under a section and reading each child, with composite dictionary keys made from the zombie key,
 * a separator field and the child name. Move lists, colors, passives and immunities come from
 * comma-separated node text. Most builders have one overload per target: the Zombie variants take
 * moves from GameManager.Instance.MoveMgr, while the ZombieSO variants create their own
 * MoveManager and call EditorInit on it.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

using System.Xml.Serialization;
using SecureData;

/// <summary>
/// The class's only state is the path fragments below; all parsed data goes straight into the
/// objects it builds.
/// </summary>
[System.Serializable]
public class ZombieXMLParser : XMLReaderBase
{
	private string m_root = "root";
	/// <summary>
	/// Each top-level lookup is m_basePath + zombie key + suffix, for example "root/" + "Z1" +
	/// "/name" gives "root/Z1/name".
	/// </summary>
	private string m_basePath = "root/";
	private string m_name = "/name";
	private string m_assetName = "/asset_name";
	private string m_type = "/type";
	private string m_mesh = "/legacy_mesh";
	private string m_texture = "/texture";
	private string m_icon = "/icon";
	private string m_goldCost = "/cost/gold";
	private string m_silverCost = "/cost/silver";
	private string m_directGoldCost = "/direct_cost/gold";
	private string m_directSilverCost = "/direct_cost/silver";	
	private string m_baseHealth = "/base_health";
	private string m_baseDamage = "/base_damage";
	private string m_reqWranglerLevel = "/req_wrangler_level";
	private string m_xp = "/xp_gained";
	private string m_speed = "/speed";
	/// <summary>
	/// Also appended to each health and damage upgrade's own path to read that upgrade's LevelGain,
	/// so renaming it changes both reads.
	/// </summary>
	private string m_zombieLevel = "/zombie_level";
	private string m_tryOut = "/try_count";
	private string m_offerPercent = "/offer";
	/// <summary>
	/// Points at a comma-separated list that GetColorValues turns into four ints.
	/// </summary>
	private string m_colorValues = "/color_code";
	private string m_unlockOnDefeat = "/unlock_on_defeat";
	
	/// <summary>
	/// The upgrade fields below are suffixes applied to "&lt;section&gt;/&lt;child name&gt;" for
	/// each child under this section, not to the zombie's own path.
	/// </summary>
	private string m_healthUpgrade = "/health_upgrades";
	private string m_healthBoost = "/health";
	private string m_healthUpgradeGoldCost = "/cost/gold";
	private string m_healthUpgradeSilverCost = "/cost/silver";
	private string m_healthUpgradeEquipTimer = "/delivery_timer";
	private string m_healthUpgradeEquipTimerGoldCost = "/instant_delivery_cost/gold";
	private string m_healthUpgradeEquipTimerSilverCost = "/instant_delivery_cost/silver";
	private string m_healthUpgradeReqWranglerLevel = "/req_wrangler_level";
	private string m_healthUpgradeXp = "/xp_gained";
	/// <summary>
	/// Joins the zombie key and the upgrade child name into the dictionary key and LevelIdentifier,
	/// and is itself stored as each health upgrade's RgaKey.
	/// </summary>
	private string m_healthUpgradeKey = "_HealthUpgrade_";

	private string m_damageUpgrade = "/damage_upgrades";
	private string m_damageBoost = "/damage";
	private string m_damageUpgradeGoldCost = "/cost/gold";
	private string m_damageUpgradeSilverCost = "/cost/silver";
	private string m_damageUpgradeEquipTimer = "/delivery_timer";
	private string m_damageUpgradeEquipTimerGoldCost = "/instant_delivery_cost/gold";
	private string m_damageUpgradeEquipTimerSilverCost = "/instant_delivery_cost/silver";
	private string m_damageUpgradeReqWranglerLevel = "/req_wrangler_level";
	private string m_damageUpgradeXp = "/xp_gained";
	/// <summary>
	/// Used the same way as the health separator, so health and damage upgrades with the same child
	/// name get different keys.
	/// </summary>
	private string m_damageUpgradeKey = "_DamageUpgrade_";
	
	
	private string m_brainPowerUpgrade = "/brainpower_upgrades";
	private string m_brainPower = "/battle_use";
	private string m_brainPowerGoldCost = "/cost/gold";
	private string m_brainPowerSilverCost = "/cost/silver";
	private string m_brainPowerRefilTimer = "/refil_timer";
	private string m_brainPowerRefilTimerGoldCost = "/refil_timer_cost/gold";
	private string m_brainPowerRefilTimerSilverCost = "/refil_timer_cost/silver";
	private string m_brainPowerEquipTimer = "/equip_timer";
	private string m_brainPowerEquipTimerGoldCost = "/equip_timer_cost/gold";
	private string m_brainPowerEquipTimerSilverCost = "/equip_timer_cost/silver";
	private string m_brainPowerReqWranglerLevel = "/req_wrangler_level";
	/// <summary>
	/// Brain-power upgrades read XP from "/xp", while health and damage upgrades read "/xp_gained".
	/// </summary>
	private string m_brainPowerXp = "/xp";
	private string m_brainPowerUpgradeKey = "_battleUse_";
	
	private string m_specialMove = "/special_moves";
	/// <summary>
	/// Joins the zombie key and a special-move child name into the move's Key; upgrade keys then
	/// append their child name to that Key with no further separator.
	/// </summary>
	private string m_specialMoveKey = "_Special_moves_";
	private string m_spUpgrades = "/sp_upgrades";
	private string m_specialBoost = "/boost";
	private string m_reqZombieLevel = "/req_zombie_level";
	private string m_reqGauge = "/req_gauge";
	private string m_splUpgradeCostSilver = "/cost/silver";
	private string m_splUpgradeCostGold = "/cost/gold";
	private string m_splUpgradeZombieLevelGained = "/zombie_level";
	private string m_splUpgradeXpGained = "/xp";
	 
	
	/// <summary>
	/// Both nodes hold a single comma-separated list of passive keys rather than child elements.
	/// </summary>
	private string m_passives = "/passives";
	private string m_immnunities = "/immunity";
	
	/// <summary>
	/// The bio fields below sit one level deeper, for example "root/Z1/description/fav_weapon".
	/// </summary>
	private string m_bioDescription = "/description";
	private string m_faveWeapon = "/fav_weapon";
	private string m_projectileWeapon = "/projectile_move";
	private string m_rip_move = "/rip_move";
	private string m_zombie_description = "/zombie_description";
	private string m_zombie_unlock_move = "/unlock_move";
	
	
	
	
	/// <summary>
	/// Passes the path, resource type and local-check flag to XMLReaderBase, which supplies
	/// GetDataForNode and GetAllChildrenNodeNamesList to the rest of the class.
	/// </summary>
	public  ZombieXMLParser(string a_path,
									eParserType a_resourceType,
									bool a_shouldCheckLocal,
										bool a_isFileEncrypted = false) :
			base(a_path, a_resourceType, a_shouldCheckLocal, false)
	{
	}

	~ZombieXMLParser()
	{
	}
	
	/// <summary>
	/// Builds a new Zombie from the nodes under root/&lt;key&gt;. Key is assigned first because the
	/// upgrade, brain-power and special-move builders prefix their keys with it. Type and Key must
	/// both be set before GetMoveList runs, because it passes them to the move lookup.
	/// </summary>
	public Zombie GetZombieForKey(string a_ZombieKey,ZombieManager a_myManager)
	{
		Zombie thisZombie = new Zombie(a_myManager);
		thisZombie.Key = a_ZombieKey;
		thisZombie.Name = GetDataForNode(m_basePath + a_ZombieKey + m_name);
		thisZombie.AssetName = GetDataForNode(m_basePath + a_ZombieKey + m_assetName);
		// The node text is upper-cased before it goes to Utility.ParseEnum, with eZombieType.MAX
		// as the other argument.
		thisZombie.Type = Utility.ParseEnum<SecureData.eZombieType>(SecureData.eZombieType.MAX, GetDataForNode(m_basePath + a_ZombieKey + m_type).ToUpper());
		thisZombie.MeshName = GetDataForNode(m_basePath + a_ZombieKey + m_mesh);
		thisZombie.TextureName = GetDataForNode(m_basePath + a_ZombieKey + m_texture);
		thisZombie.IconName = GetDataForNode(m_basePath + a_ZombieKey + m_icon);

		// Cost is the section's "cost" node; DirectCost below comes from a separate "direct_cost"
		// node with the same gold and silver children.
		thisZombie.Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_goldCost),0);
		thisZombie.Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_silverCost),0);
		
		thisZombie.DirectCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_directGoldCost), 0);
		thisZombie.DirectCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_directSilverCost), 0);

		thisZombie.BaseHealth = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_baseHealth),0);
		thisZombie.BaseDamage = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_baseDamage),0);
		thisZombie.ReqWranglerLevel = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_reqWranglerLevel),0);
		thisZombie.XpGained = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_xp),0);
		thisZombie.ZombieSpeed = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_speed),0);
		thisZombie.ZombieLevel = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_zombieLevel),0);
		thisZombie.TryOutCount = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_tryOut),0);
		thisZombie.OfferPercent = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_offerPercent),0);
		// This reads a boolean node, not a number, so it has no default argument.
		thisZombie.IsToUnlockOnDefeat = Utility.ParseStrToBool(GetDataForNode(m_basePath + a_ZombieKey + m_unlockOnDefeat));
		thisZombie.HealthUpgradesCollection = GetAllHealthUpgradesCollectionForZombie(m_basePath + a_ZombieKey + m_healthUpgrade , thisZombie);
		thisZombie.DamageUpgradesCollection = GetAllDamageUpgradeCollectionForZombie(m_basePath + a_ZombieKey + m_damageUpgrade, thisZombie);
		thisZombie.BattleUseCollection = GetBrainPowerCollection(m_basePath  + a_ZombieKey + m_brainPowerUpgrade,thisZombie);
		thisZombie.SpecialList = GetAllSpecialList(m_basePath + a_ZombieKey + m_specialMove, thisZombie);
		// A color node with fewer than two comma-separated entries gives all zeros; see
		// GetColorValues.
		thisZombie.ColorValues = GetColorValues(GetDataForNode(m_basePath + a_ZombieKey + m_colorValues));
		thisZombie.FavWeaponKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_faveWeapon);
		thisZombie.ProjectileMoveKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_projectileWeapon);
		thisZombie.RipMoveKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_rip_move);
		thisZombie.InfoKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_zombie_description);
		// This can store null when the unlock_move text holds fewer than two comma-separated
		// entries.
		thisZombie.LockedMoveList = GetMoveList(GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_zombie_unlock_move),thisZombie);
		// This is set in code and is never read from the XML.
		thisZombie.EntityType = eEntityType.TYPE_ZOMBIE;
		thisZombie.PassiveList = GetAllPassivesForZombie(m_basePath + a_ZombieKey + m_passives);
		thisZombie.ImmuneList = GetAllImmunesForZombie(m_basePath + a_ZombieKey + m_immnunities);
		return thisZombie;
	}
	
	/// <summary>
	/// Fills an existing ZombieSO with the same fields GetZombieForKey reads, using the ZombieSO
	/// overloads for collections and moves. m_key is written first, because those overloads build
	/// their keys and move lookups from it. m_isUltraGore is always reset to false here, so any
	/// previous value on the passed object is overwritten.
	/// </summary>
	public void GetZombieData(string a_ZombieKey,ZombieSO thisZombie)
	{
		thisZombie.m_key = a_ZombieKey;
		thisZombie.m_name = GetDataForNode(m_basePath + a_ZombieKey + m_name);
		thisZombie.m_assetName = GetDataForNode(m_basePath + a_ZombieKey + m_assetName);
		// The enum conversion matches GetZombieForKey: the text is upper-cased and passed with
		// eZombieType.MAX.
		thisZombie.m_Type = Utility.ParseEnum<SecureData.eZombieType>(SecureData.eZombieType.MAX, GetDataForNode(m_basePath + a_ZombieKey + m_type).ToUpper());
		thisZombie.m_MeshName = GetDataForNode(m_basePath + a_ZombieKey + m_mesh);
		thisZombie.m_TextureName = GetDataForNode(m_basePath + a_ZombieKey + m_texture);
		thisZombie.m_IconName = GetDataForNode(m_basePath + a_ZombieKey + m_icon);
		
		thisZombie.m_Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_goldCost),0);
		thisZombie.m_Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_silverCost),0);
		
		thisZombie.m_directCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_directGoldCost), 0);
		thisZombie.m_directCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_directSilverCost), 0);
		
		thisZombie.m_iBaseHealth = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_baseHealth),0);
		thisZombie.m_iBaseDamage = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_baseDamage),0);
		thisZombie.m_iWranglerLvlReq = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_reqWranglerLevel),0);
		thisZombie.m_XpGained = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_xp),0);
		thisZombie.m_zombieSpeed = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_speed),0);
		thisZombie.m_zombieLevel = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_zombieLevel),0);
		thisZombie.m_tryOutCount = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_tryOut),0);
		thisZombie.m_offerPercent = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_ZombieKey + m_offerPercent),0);
		thisZombie.m_isToUnlockOnDefeat = Utility.ParseStrToBool(GetDataForNode(m_basePath + a_ZombieKey + m_unlockOnDefeat));
		// Health and damage upgrades go into UpgradeDic containers of UpgradeData here, instead of
		// the typed dictionaries the Zombie path uses.
		thisZombie.m_HealthUpgradesCollection = GetHealthUpgradeList(m_basePath + a_ZombieKey + m_healthUpgrade , thisZombie);
		thisZombie.m_DamageUpgradesCollection = GetDamageUpgradeList(m_basePath + a_ZombieKey + m_damageUpgrade, thisZombie);
		thisZombie.m_battleUseCollection = GetBrainPowerCollection(m_basePath  + a_ZombieKey + m_brainPowerUpgrade,thisZombie);
		thisZombie.m_specialList = GetAllSpecialList(m_basePath + a_ZombieKey + m_specialMove, thisZombie);
		thisZombie.m_colorValues = GetColorValues(GetDataForNode(m_basePath + a_ZombieKey + m_colorValues));
		thisZombie.m_favWeaponKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_faveWeapon);
		thisZombie.m_projectileMoveKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_projectileWeapon);
		thisZombie.m_ripMoveKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_rip_move);
		thisZombie.m_zombieInfoKey = GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_zombie_description);
		// GetMoveList for ZombieSO builds and initializes a fresh MoveManager on each call, so
		// every GetZombieData call pays that setup cost.
		thisZombie.m_lockedMoveList = GetMoveList(GetDataForNode(m_basePath + a_ZombieKey + m_bioDescription + m_zombie_unlock_move),thisZombie);
		thisZombie.m_entityType = eEntityType.TYPE_ZOMBIE;
		thisZombie.m_passiveList = GetAllPassivesForZombie(m_basePath + a_ZombieKey + m_passives);
		thisZombie.m_immuneList = GetAllImmunesForZombie(m_basePath + a_ZombieKey + m_immnunities);
		thisZombie.m_isUltraGore = false;
		
	}
	
	
	/// <summary>
	/// Reads the text as alternating move-key and animation-class entries. For example,
	/// "bite,WEAPON_CLASS_COMMON,claw,X" yields lookups for "bite" and "claw". A trailing unpaired
	/// entry is ignored, because the loop needs i + 1 in range. Entries with an empty key, and
	/// moves that MoveMgr returns as null, are skipped. Text with fewer than two entries, such as
	/// an empty string, returns null rather than an empty list.
	/// </summary>
	private List<BasicMove> GetMoveList(string a_values,Zombie a_zombie)
	{
		// This start value is overwritten on each pass before it is used.
		eAnimationClass thisClass = eAnimationClass.WEAPON_CLASS_COMMON;
		List<BasicMove> MoveList = null;
		string[] moveArray = a_values.Split(',');
		if(moveArray.Length > 1)
		{
			MoveList = new List<BasicMove>();
			for(int i = 0;i + 1 < moveArray.Length;i+=2)
			{
				// The class for a move is the entry that follows it in the list.
				thisClass = Utility.ParseEnum<eAnimationClass>(eAnimationClass.MAX, moveArray[i+1]);
				if(moveArray[i] != string.Empty)
				{
					// Moves come from the shared MoveMgr on GameManager.Instance, so this overload
					// depends on that singleton already existing.
					BasicMove temp = GameManager.Instance.MoveMgr.GetBasicMovesForZombie(thisClass,a_zombie.Type,a_zombie.Key,moveArray[i]);
					if(temp != null)
					{
						MoveList.Add(temp);
					}
				}
			}
		}
		
		return MoveList;
	}
	
	/// <summary>
	/// Same pairing and skipping rules as the Zombie overload. It looks moves up in a MoveManager
	/// created and initialized locally, so it does not need GameManager.Instance.
	/// </summary>
	private List<BasicMove> GetMoveList(string a_values,ZombieSO a_zombie)
	{
		
		MoveManager MoveMgr = new MoveManager();
		MoveMgr.EditorInit();
		
		eAnimationClass thisClass = eAnimationClass.WEAPON_CLASS_COMMON;
		List<BasicMove> MoveList = null;
		string[] moveArray = a_values.Split(',');
		if(moveArray.Length > 1)
		{
			MoveList = new List<BasicMove>();
			for(int i = 0;i + 1 < moveArray.Length;i+=2)
			{
				thisClass = Utility.ParseEnum<eAnimationClass>(eAnimationClass.MAX, moveArray[i+1]);
				if(moveArray[i] != string.Empty)
				{
					// The ZombieSO's m_Type and m_key must already be set by the caller at this
					// point.
					BasicMove temp = MoveMgr.GetBasicMovesForZombie(thisClass,a_zombie.m_Type,a_zombie.m_key,moveArray[i]);
					if(temp != null)
					{
						MoveList.Add(temp);
					}
				}
			}
		}
		
		return MoveList;
	}
	
	
	/// <summary>
	/// Always returns four ints, all 0 to start. They are filled only when the text has at least
	/// two comma-separated entries. "255,128,0" gives [255,128,0,0]; "1,2,3,4,5" drops the fifth
	/// value; a single "255" leaves all four at 0. Each entry is parsed with 0 as the default
	/// argument.
	/// </summary>
	private int[] GetColorValues(string a_values)
	{
		int[] colorValues = new int[4];
		string[] colorArray = a_values.Split(',');
		if(colorArray.Length > 1)
		{
			for(int i = 0;i < colorArray.Length && i < colorValues.Length;i++)
			{
				colorValues[i] = Utility.ParseStrToInt(colorArray[i],0);
			}
		}
		return colorValues;
	}
		
	
	
	/// <summary>
	/// Upgrade level keys are just the element names of the section's children, in the order
	/// GetAllChildrenNodeNamesList returns them.
	/// </summary>
	public List<string> GetAllZombieHealthUpgradeKeys(string a_path)
	{
		return GetAllChildrenNodeNamesList(a_path);
	}
	
	
	/// <summary>
	/// For each child under the health section, stores an upgrade keyed "&lt;zombie
	/// key&gt;_HealthUpgrade_&lt;child name&gt;", and passes the child's position as its level
	/// index. For example, child "lvl2" in second place under zombie "Z1" becomes key
	/// "Z1_HealthUpgrade_lvl2" with index 1. Dictionary.Add throws ArgumentException if two
	/// children share a name.
	/// </summary>
	public Dictionary<string,ZombieHealthUpgrade> GetAllHealthUpgradesCollectionForZombie(string a_path,Zombie a_Zombie)
	{
		Dictionary<string,ZombieHealthUpgrade> tempUpgradeCollection = new Dictionary<string, ZombieHealthUpgrade>();
		List<string> upgradeKeys = GetAllZombieHealthUpgradeKeys(a_path);
		for(int i = 0; i < upgradeKeys.Count; i++)
		{
			tempUpgradeCollection.Add(a_Zombie.Key + m_healthUpgradeKey + upgradeKeys[i],GetZombieHealthUpgradeData(a_path, upgradeKeys[i], a_Zombie, i));
		}
		return tempUpgradeCollection;
	}
	
	/// <summary>
	/// Same keys and level indexes as the Zombie overload, but the values are UpgradeData entries
	/// in an UpgradeDic.
	/// </summary>
	private UpgradeDic GetHealthUpgradeList(string a_path,ZombieSO a_Zombie)
	{
		UpgradeDic tempUpgradeCollection = new UpgradeDic();
		List<string> upgradeKeys = GetAllZombieHealthUpgradeKeys(a_path);
		for(int i = 0; i < upgradeKeys.Count; i++)
		{
			tempUpgradeCollection.Add(a_Zombie.m_key + m_healthUpgradeKey + upgradeKeys[i],GetZombieHealthUpgradeData(a_path, upgradeKeys[i], a_Zombie, i));
		}
		return tempUpgradeCollection;
	}
	
	/// <summary>
	/// Reads one health upgrade from "&lt;section&gt;/&lt;child name&gt;". LevelIdentifier repeats
	/// the dictionary key built by the caller. Health upgrades are marked ShouldRegisterUnlock =
	/// true, while damage upgrades get false.
	/// </summary>
	public ZombieHealthUpgrade GetZombieHealthUpgradeData(string a_path,string a_key,Zombie a_Zombie,int a_index)
	{
		ZombieHealthUpgrade thisHealthUpgrade = new ZombieHealthUpgrade(a_Zombie);
		string path = a_path + "/" + a_key;
		thisHealthUpgrade.LevelIndex = a_index;
		thisHealthUpgrade.LevelIdentifier = a_Zombie.Key + m_healthUpgradeKey + a_key;
		thisHealthUpgrade.Boost = Utility.ParseStrToInt(GetDataForNode(path + m_healthBoost), 0);
		thisHealthUpgrade.Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeGoldCost), 0);
		thisHealthUpgrade.Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeSilverCost), 0);
		thisHealthUpgrade.DeliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimer), 0);
		thisHealthUpgrade.DeliveryTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimerGoldCost), 0);
		thisHealthUpgrade.DeliveryTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimerSilverCost), 0);
		thisHealthUpgrade.WranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeReqWranglerLevel),0);
		thisHealthUpgrade.Xp = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeXp), 0);
		// This field is shared with the top-level zombie level, so the node read here is "<child
		// path>/zombie_level".
		thisHealthUpgrade.LevelGain = Utility.ParseStrToInt(GetDataForNode(path + m_zombieLevel), 0);
		thisHealthUpgrade.ShouldRegisterUnlock = true;
		thisHealthUpgrade.RgaKey = m_healthUpgradeKey;

		return thisHealthUpgrade;
	}
	
	/// <summary>
	/// Mirrors the Zombie overload field for field. The instant-delivery cost goes into
	/// m_readyToUseTimerCost.
	/// </summary>
	public UpgradeData GetZombieHealthUpgradeData(string a_path,string a_key,ZombieSO a_Zombie,int a_index)
	{
		UpgradeData thisHealthUpgrade = new UpgradeData();
		string path = a_path + "/" + a_key;
		thisHealthUpgrade.m_levelIndex = a_index;
		thisHealthUpgrade.m_levelIdentifier = a_Zombie.m_key + m_healthUpgradeKey + a_key;
		thisHealthUpgrade.m_boost = Utility.ParseStrToInt(GetDataForNode(path + m_healthBoost), 0);
		thisHealthUpgrade.m_cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeGoldCost), 0);
		thisHealthUpgrade.m_cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeSilverCost), 0);
		thisHealthUpgrade.m_deliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimer), 0);
		thisHealthUpgrade.m_readyToUseTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimerGoldCost), 0);
		thisHealthUpgrade.m_readyToUseTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeEquipTimerSilverCost), 0);
		thisHealthUpgrade.m_wranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeReqWranglerLevel),0);
		thisHealthUpgrade.m_xp = Utility.ParseStrToInt(GetDataForNode(path + m_healthUpgradeXp), 0);
		thisHealthUpgrade.m_levelGain = Utility.ParseStrToInt(GetDataForNode(path + m_zombieLevel), 0);
		thisHealthUpgrade.m_shouldRegisterUnlock = true;
		thisHealthUpgrade.m_rgaKey = m_healthUpgradeKey;

		return thisHealthUpgrade;
	}
	
	
	/// <summary>
	/// Like the health version, this returns the child element names under the given path.
	/// </summary>
	public List<string> GetAllZombieDamageUpgradeKeys(string a_path)
	{
		return GetAllChildrenNodeNamesList(a_path);
	}
	

	/// <summary>
	/// Damage upgrades are keyed "&lt;zombie key&gt;_DamageUpgrade_&lt;child name&gt;", with the
	/// child's position as the level index. Duplicate child names make Dictionary.Add throw.
	/// </summary>
	public Dictionary<string,ZombieDamageUpgrade> GetAllDamageUpgradeCollectionForZombie(string a_path,Zombie a_Zombie)
	{
		Dictionary<string,ZombieDamageUpgrade> tempUpgradeCollection = new Dictionary<string, ZombieDamageUpgrade>();
		List<string> upgradeKeys = GetAllZombieDamageUpgradeKeys(a_path);
		for(int i = 0; i < upgradeKeys.Count; i++)
		{
			tempUpgradeCollection.Add(a_Zombie.Key + m_damageUpgradeKey + upgradeKeys[i],GetZombieDamageUpgradeData(a_path, upgradeKeys[i], a_Zombie, i));
		}
		return tempUpgradeCollection;
	}
	
	/// <summary>
	/// Lists the children with the health-key helper. That helper and the damage one both return
	/// GetAllChildrenNodeNamesList, so the result is the same.
	/// </summary>
	private UpgradeDic GetDamageUpgradeList(string a_path,ZombieSO a_Zombie)
	{
		UpgradeDic tempUpgradeCollection = new UpgradeDic();
		List<string> upgradeKeys = GetAllZombieHealthUpgradeKeys(a_path);
		for(int i = 0; i < upgradeKeys.Count; i++)
		{
			tempUpgradeCollection.Add(a_Zombie.m_key + m_damageUpgradeKey + upgradeKeys[i],GetZombieDamageUpgradeData(a_path, upgradeKeys[i], a_Zombie, i));
		}
		return tempUpgradeCollection;
	}
	
	/// <summary>
	/// Same node layout as a health upgrade except that the boost is read from "/damage". Damage
	/// upgrades are marked ShouldRegisterUnlock = false.
	/// </summary>
	public ZombieDamageUpgrade GetZombieDamageUpgradeData(string a_path,string a_key,Zombie a_Zombie,int a_index)
	{
		ZombieDamageUpgrade thisDamageUpgrade = new ZombieDamageUpgrade(a_Zombie);
		string path = a_path + "/" + a_key;
		thisDamageUpgrade.LevelIndex = a_index;
		thisDamageUpgrade.LevelIdentifier = a_Zombie.Key + m_damageUpgradeKey + a_key;
		thisDamageUpgrade.Boost = Utility.ParseStrToInt(GetDataForNode(path + m_damageBoost), 0);
		thisDamageUpgrade.Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeGoldCost), 0);
		thisDamageUpgrade.Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeSilverCost), 0);
		thisDamageUpgrade.DeliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimer), 0);
		thisDamageUpgrade.DeliveryTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimerGoldCost), 0);
		thisDamageUpgrade.DeliveryTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimerSilverCost), 0);
		thisDamageUpgrade.WranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeReqWranglerLevel),0);
		thisDamageUpgrade.Xp = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeXp), 0);
		thisDamageUpgrade.LevelGain = Utility.ParseStrToInt(GetDataForNode(path + m_zombieLevel), 0);
		thisDamageUpgrade.ShouldRegisterUnlock = false;
		thisDamageUpgrade.RgaKey = m_damageUpgradeKey;
		
		return thisDamageUpgrade;
	}
		
	/// <summary>
	/// Mirrors the Zombie damage overload, using UpgradeData fields.
	/// </summary>
	public UpgradeData GetZombieDamageUpgradeData(string a_path,string a_key,ZombieSO a_Zombie,int a_index)
	{
		UpgradeData thisDamageUpgrade = new UpgradeData();
		string path = a_path + "/" + a_key;
		thisDamageUpgrade.m_levelIndex = a_index;
		thisDamageUpgrade.m_levelIdentifier = a_Zombie.m_key + m_damageUpgradeKey + a_key;
		thisDamageUpgrade.m_boost = Utility.ParseStrToInt(GetDataForNode(path + m_damageBoost), 0);
		thisDamageUpgrade.m_cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeGoldCost), 0);
		thisDamageUpgrade.m_cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeSilverCost), 0);
		thisDamageUpgrade.m_deliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimer), 0);
		thisDamageUpgrade.m_readyToUseTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimerGoldCost), 0);
		thisDamageUpgrade.m_readyToUseTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeEquipTimerSilverCost), 0);
		thisDamageUpgrade.m_wranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeReqWranglerLevel),0);
		thisDamageUpgrade.m_xp = Utility.ParseStrToInt(GetDataForNode(path + m_damageUpgradeXp), 0);
		thisDamageUpgrade.m_levelGain = Utility.ParseStrToInt(GetDataForNode(path + m_zombieLevel), 0);
		thisDamageUpgrade.m_shouldRegisterUnlock = false;
		thisDamageUpgrade.m_rgaKey = m_damageUpgradeKey;
		
		return thisDamageUpgrade;
	}
	
	/// <summary>
	/// Each child under special_moves becomes a SpecialMove whose Key is "&lt;zombie
	/// key&gt;_Special_moves_&lt;child name&gt;". TotalDamage starts at 0. Key must be set before
	/// GetAllSpecialUpgrades runs, because every upgrade key is built by appending to it. Moves
	/// keep the child order.
	/// </summary>
	private List<SpecialMove> GetAllSpecialList(string a_path,Zombie a_currentZombie)
	{
		List<SpecialMove> SpecialList = new List<SpecialMove>();
		List<string> SpecialKeys = GetAllChildrenNodeNamesList(a_path);
		foreach(string keys in SpecialKeys)
		{
			string Splpath =  a_path + "/" +keys;
			SpecialMove temp = new SpecialMove();
			temp.Key = a_currentZombie.Key + m_specialMoveKey + keys;
			temp.TotalDamage = 0.0f;
			temp.ReqZombieLevel = Utility.ParseStrToInt(GetDataForNode(Splpath+m_reqZombieLevel),0);
			// The special move's child name is passed on and becomes each upgrade's RgaKey.
			temp.UpgradeCollection = GetAllSpecialUpgrades(Splpath + m_spUpgrades, temp,a_currentZombie,keys);
			SpecialList.Add(temp);
		}		
		return SpecialList;
	}
	
	/// <summary>
	/// Builds SpecialMoveData from the same layout; m_key is assigned before the upgrades are read,
	/// for the same reason.
	/// </summary>
	private List<SpecialMoveData> GetAllSpecialList(string a_path,ZombieSO a_currentZombie)
	{
		List<SpecialMoveData> SpecialList = new List<SpecialMoveData>();
		List<string> SpecialKeys = GetAllChildrenNodeNamesList(a_path);
		foreach(string keys in SpecialKeys)
		{
			string Splpath =  a_path + "/" +keys;
			SpecialMoveData temp = new SpecialMoveData();
			temp.m_key = a_currentZombie.m_key + m_specialMoveKey + keys;
			temp.m_totalDamage = 0.0f;
			temp.m_reqZombieLevel = Utility.ParseStrToInt(GetDataForNode(Splpath+m_reqZombieLevel),0);
			temp.m_upgradeCollection = GetAllSpecialUpgrades(Splpath + m_spUpgrades, temp,a_currentZombie, keys);
			SpecialList.Add(temp);
		}		
		return SpecialList;
	}


	
	/// <summary>
	/// Reads each child under "&lt;move path&gt;/sp_upgrades". Index counts the children from 0.
	/// Key is the move Key with the child name appended directly, so "Z1_Special_moves_m1" plus
	/// "u1" gives "Z1_Special_moves_m1u1". Boost is parsed as a float, unlike the integer boosts of
	/// health and damage upgrades. Duplicate child names make Dictionary.Add throw.
	/// </summary>
	private Dictionary<string,SpecialMoveUpgrade> GetAllSpecialUpgrades(string a_path, SpecialMove a_special,Zombie a_currentZombie,string a_rgaIdentifier)
	{
		Dictionary<string,SpecialMoveUpgrade> specialList = new Dictionary<string, SpecialMoveUpgrade>();
		List<string> spuKeys = GetAllChildrenNodeNamesList(a_path);
		// Counts the children by hand, because foreach gives no index.
		int i = 0;
		foreach(string key in spuKeys)
		{
			SpecialMoveUpgrade temp = new SpecialMoveUpgrade();
			string newPath = a_path + "/" +key;
			temp.Index = i;
			temp.RgaKey = a_rgaIdentifier;
			temp.Key = a_special.Key + key;
			temp.Boost = Utility.ParseStrToFloat(GetDataForNode(newPath+m_specialBoost),0.0f);
			temp.Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeCostSilver),0);
			temp.Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeCostGold),0);
			temp.ZombieLevelGained = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeZombieLevelGained),0);
			temp.XP = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeXpGained),0);
			temp.Gauge = Utility.ParseStrToInt(GetDataForNode(newPath+m_reqGauge),0);
			specialList.Add(temp.Key, temp);
			i++;
		}
		return specialList;
	}
	
	/// <summary>
	/// Same rules as the SpecialMove overload, filling SpecialUpgrade entries in a
	/// SpecialUpgradeDic.
	/// </summary>
	private SpecialUpgradeDic GetAllSpecialUpgrades(string a_path, SpecialMoveData a_special,ZombieSO a_currentZombie,string a_rgaIdentifier)
	{
		SpecialUpgradeDic specialList = new SpecialUpgradeDic();
		List<string> spuKeys = GetAllChildrenNodeNamesList(a_path);
		int i = 0;
		foreach(string key in spuKeys)
		{
			SpecialUpgrade temp = new SpecialUpgrade();
			string newPath = a_path + "/" +key;
			temp.m_index = i;
			temp.m_rgaKey = a_rgaIdentifier;
			temp.m_key = a_special.m_key + key;
			temp.m_boost = Utility.ParseStrToFloat(GetDataForNode(newPath+m_specialBoost),0.0f);
			temp.m_cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeCostSilver),0);
			temp.m_cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeCostGold),0);
			temp.m_zombieLevelGained = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeZombieLevelGained),0);
			temp.m_xp = Utility.ParseStrToInt(GetDataForNode(newPath+m_splUpgradeXpGained),0);
			temp.m_gauge = Utility.ParseStrToInt(GetDataForNode(newPath+m_reqGauge),0);
			specialList.Add(temp.m_key, temp);
			i++;
		}
		return specialList;
	}
	

	
	/// <summary>
	/// Brain-power levels are the child element names under the brainpower_upgrades section.
	/// </summary>
	private List<string> GetAllBrainPowerKeys(string a_path)
	{
		return GetAllChildrenNodeNamesList(a_path);

	}
	

	/// <summary>
	/// Keys each entry "&lt;zombie key&gt;_battleUse_&lt;child name&gt;", and that same string
	/// becomes the entry's LevelKey. Duplicate child names make Dictionary.Add throw.
	/// </summary>
	private Dictionary<string,ZombieBattleUse> GetBrainPowerCollection(string a_path,Zombie a_currentZombie)
	{
		Dictionary<string,ZombieBattleUse> tempBattleUse = new Dictionary<string, ZombieBattleUse>();
		List<string> brainPowerKeys = GetAllBrainPowerKeys(a_path);
		for(int i = 0; i < brainPowerKeys.Count; i++)
		{
			tempBattleUse.Add(a_currentZombie.Key + m_brainPowerUpgradeKey + brainPowerKeys[i], GetBrainPowerUpgrade(a_path, brainPowerKeys[i], a_currentZombie));
		}
		return tempBattleUse;
	}
	
	/// <summary>
	/// Same keys as the Zombie overload, stored as BattleUse entries in a BattleUseDic.
	/// </summary>
	private BattleUseDic GetBrainPowerCollection(string a_path,ZombieSO a_currentZombie)
	{
		BattleUseDic tempBattleUse = new BattleUseDic();
		List<string> brainPowerKeys = GetAllBrainPowerKeys(a_path);
		for(int i = 0; i < brainPowerKeys.Count; i++)
		{
			tempBattleUse.Add(a_currentZombie.m_key + m_brainPowerUpgradeKey + brainPowerKeys[i], GetBrainPowerUpgrade(a_path, brainPowerKeys[i], a_currentZombie));
		}
		return tempBattleUse;
	}
	
	
	/// <summary>
	/// Reads one brain-power level. It has two timer and cost pairs: equip_timer with
	/// equip_timer_cost for delivery, and refil_timer with refil_timer_cost for refill. It sets no
	/// level index, unlike health and damage upgrades.
	/// </summary>
	private ZombieBattleUse GetBrainPowerUpgrade(string a_path, string a_key, Zombie a_currentZombie)
	{
		ZombieBattleUse thisBattleUse = new ZombieBattleUse(a_currentZombie);
		string path = a_path + "/" + a_key;
		thisBattleUse.LevelKey = a_currentZombie.Key + m_brainPowerUpgradeKey + a_key;
		// The "battle_use" node is parsed as an integer slot number.
		thisBattleUse.BattleUseSlot = Utility.ParseStrToInt(GetDataForNode(path + m_brainPower),0);
		thisBattleUse.Cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerGoldCost),0);
		thisBattleUse.Cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerSilverCost),0);
		thisBattleUse.DeliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimer),0);
		thisBattleUse.DeliveryTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimerGoldCost),0);
		thisBattleUse.DeliveryTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimerSilverCost),0);
		thisBattleUse.RefilTimer = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimer),0);
		thisBattleUse.RefilTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimerGoldCost),0);
		thisBattleUse.RefilTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimerSilverCost),0);
		thisBattleUse.WranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerReqWranglerLevel),0);
		thisBattleUse.Xp = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerXp),0);

		return thisBattleUse;
	}
	
	/// <summary>
	/// Mirrors the Zombie overload field for field, writing to a plain BattleUse.
	/// </summary>
	private BattleUse GetBrainPowerUpgrade(string a_path, string a_key, ZombieSO a_currentZombie)
	{
		BattleUse thisBattleUse = new BattleUse();
		string path = a_path + "/" + a_key;
		thisBattleUse.m_levelKey = a_currentZombie.m_key + m_brainPowerUpgradeKey + a_key;
		thisBattleUse.m_battleUseSlot = Utility.ParseStrToInt(GetDataForNode(path + m_brainPower),0);
		thisBattleUse.m_cost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerGoldCost),0);
		thisBattleUse.m_cost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerSilverCost),0);
		thisBattleUse.m_deliveryTimer = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimer),0);
		thisBattleUse.m_deliveryTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimerGoldCost),0);
		thisBattleUse.m_deliveryTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerEquipTimerSilverCost),0);
		thisBattleUse.m_refilTimer = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimer),0);
		thisBattleUse.m_refilTimerCost.GoldCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimerGoldCost),0);
		thisBattleUse.m_refilTimerCost.SilverCoins = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerRefilTimerSilverCost),0);
		thisBattleUse.m_wranglerLevelReq = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerReqWranglerLevel),0);
		thisBattleUse.m_xp = Utility.ParseStrToInt(GetDataForNode(path + m_brainPowerXp),0);

		return thisBattleUse;
	}
	
	/// <summary>
	/// Splits the node text on commas and keeps only the keys that a freshly initialized
	/// PassiveManager reports as existing. Unknown or empty entries are dropped silently, and
	/// repeated keys are added again. The list keeps the order of the text and may be empty, but it
	/// is never null.
	/// </summary>
	private List<BaseCharacterPassive> GetAllPassivesForZombie(string a_path)
	{
		// A new PassiveManager is created and EditorInit is called on every call, for both the
		// Zombie and the ZombieSO path.
		PassiveManager PassiveMgr = new PassiveManager();
		PassiveMgr.EditorInit();

		List<BaseCharacterPassive> passiveList = new List<BaseCharacterPassive>();
		string passiveKeys = GetDataForNode(a_path);
		string[] passiveArray = passiveKeys.Split(',');
		for(int i = 0;i<passiveArray.Length;i++)
		{
			if(PassiveMgr.IsKeyExists(passiveArray[i]))
			{
				passiveList.Add(PassiveMgr.GetPassiveForKey(passiveArray[i]));
			}
		}
		return passiveList;
	}
	
	/// <summary>
	/// Uses the same filtering as GetAllPassivesForZombie, reading the "immunity" node instead.
	/// Immunities are returned as BaseCharacterPassive objects from the same manager.
	/// </summary>
	private List<BaseCharacterPassive> GetAllImmunesForZombie(string a_path)
	{
		PassiveManager PassiveMgr = new PassiveManager();
		PassiveMgr.EditorInit();
		
		List<BaseCharacterPassive> passiveList = new List<BaseCharacterPassive>();
		string passiveKeys = GetDataForNode(a_path);
		string[] passiveArray = passiveKeys.Split(',');
		for(int i = 0;i<passiveArray.Length;i++)
		{
			// An immunity key is kept only if PassiveManager knows it as a passive key.
			if(PassiveMgr.IsKeyExists(passiveArray[i]))
			{
				passiveList.Add(PassiveMgr.GetPassiveForKey(passiveArray[i]));
			}
		}
		return passiveList;
	}
}
