/*
 * Builds a FightMode for one fight key from XML data. Each field's node path is the root, the
 * fight key and a per-field suffix joined together, and its text is parsed into an int, float,
 * enum or plain string. Once every field is set, the fight mode loads its objectives, its opponent
 * definition and its saved data, in that order.
 */
using UnityEngine;
using SecureData;

public class FightInfoReader : XMLReaderBase
{
	#region Private Members			
	/// <summary>
	/// Paths are joined as m_basePath + key + suffix. For example, key fight_4 with m_name gives
	/// root/fight_4/name.
	/// </summary>
	private string m_basePath = "root/";
	private string m_name = "/name";
	private string m_icon = "/icon";
	private string m_type = "/type";
	private string m_arenaId = "/arena_id";
	private string m_reqStars = "/req_stars";
	private string m_reqWrangler = "/req_wrangler";
	private string m_previous_fight = "/previous_fight";
	private string m_totalTime = "/total_time";
	private string m_zombieClass = "/zombie_class";
	private string m_zombieId = "/zombie_id";
	private string m_knucklesOnly = "/knuckles_only";
	private string m_venomDrainRate = "/venom_drain_rate";
	private string m_zombieBattleUse = "/zombie_battle_use";
	private string m_weaponBattleUse = "/weapon_battle_use";
	private string m_armorBattleUse = "/armor_battle_use";
	private string m_opponent = "/opponent";
	private string m_objectiveKeys = "/objectives";

	private string m_xpOnWin = "/win_xp";
	private string m_starsOnWin = "/win_stars";

	private string m_ripBonus = "/rip_bonus";
	private string m_commonComboBonus = "/common_combo_bonus";
	private string m_classComboBonus = "/class_combo_bonus";
	private string m_shortCinematicBonus = "/short_cinematic_bonus";
	private string m_projectileBonus = "/projectile_bonus";
	private string m_cinematicBiteBonus = "/cinematic_bite_bonus";
	private string m_knockDownBonus = "/knockdown_bonus";
	private string m_boostBonus = "/boost_bonus";
	private string m_weaponBonus = "/weapon_bonus";
	private string m_armorBonus = "/armor_bonus";
	private string m_timeBonus = "/time_bonus";

	/// <summary>
	/// Cost nodes sit one level deeper, under win_cost or lose_cost. For example, fight_4 with
	/// m_winCostGold gives root/fight_4/win_cost/gold.
	/// </summary>
	private string m_winCostGold = "/win_cost/gold";
	private string m_winCostSilver = "/win_cost/silver";
	private string m_loseCostGold = "/lose_cost/gold";
	private string m_loseCostSilver = "/lose_cost/silver";

	private string m_descText = "/description_text";
	private string m_npc_key = "/npc_key";
	private string m_reqSunShine = "/req_sunshine";
	/// <summary>
	/// Holds the req_bonus node path, which is what feeds SunshineBonus.
	/// </summary>
	private string m_bonus_sunshine = "/req_bonus";
	private string m_gacha_reward = "/gacha_reward";
	#endregion


	public FightInfoReader(string a_path, eParserType a_resourceType, bool a_shouldCheckLocal, bool a_isFileEncrypted=false) : 
	base(a_path, a_resourceType, a_shouldCheckLocal, false)
	{
	}

	~FightInfoReader()
	{
		
	}

	/// <summary>
	/// Builds a new FightMode on each call. The value passed beside each parse call acts as its
	/// fallback: 0 for numbers, MAX for most enums, and ANY for KnucklesOnly. Text fields such as
	/// Name and ZombieId are stored exactly as read.
	/// </summary>
	public FightMode GetFightMode(string a_fightKey, GameModeBase a_gameMode)
	{
		FightMode tempFightMode = new FightMode(a_gameMode);
		tempFightMode.Key = a_fightKey;
		tempFightMode.Name = GetDataForNode(m_basePath + a_fightKey + m_name);
		tempFightMode.Icon = GetDataForNode(m_basePath + a_fightKey + m_icon);
		tempFightMode.FightType = Utility.ParseEnum<eFightType>(eFightType.MAX, GetDataForNode(m_basePath + a_fightKey + m_type));
		tempFightMode.ArenaID = Utility.ParseEnum<eScene>(eScene.MAX, GetDataForNode(m_basePath + a_fightKey + m_arenaId));
		tempFightMode.StarsToUnlock = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_reqStars),0);
		tempFightMode.ReqWranglerLevel = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_reqWrangler),0);
		tempFightMode.PreviousFight = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_previous_fight),0);
		tempFightMode.TotalTime = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_totalTime),0);
		tempFightMode.ZombieClass = Utility.ParseEnum<eZombieType>(eZombieType.MAX, GetDataForNode(m_basePath + a_fightKey + m_zombieClass));
		tempFightMode.ZombieId = GetDataForNode(m_basePath + a_fightKey + m_zombieId);
		tempFightMode.KnucklesOnly = Utility.ParseEnum<eFightEquipmentPermission>(eFightEquipmentPermission.ANY, GetDataForNode(m_basePath + a_fightKey + m_knucklesOnly));
		// ArmorOnly is not read from the data; every fight gets ANY.
		tempFightMode.ArmorOnly = eFightEquipmentPermission.ANY;
		tempFightMode.VenomDrainRate = Utility.ParseStrToFloat(GetDataForNode(m_basePath + a_fightKey + m_venomDrainRate),0);
		tempFightMode.ZombieBattleUse = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_zombieBattleUse),0);
		tempFightMode.WeaponBattleUse = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_weaponBattleUse),0);
		tempFightMode.ArmorBattleUse = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_armorBattleUse),0);		
		tempFightMode.OpponentKey = GetDataForNode(m_basePath + a_fightKey + m_opponent);
		tempFightMode.ObjectiveKeys = GetDataForNode(m_basePath + a_fightKey + m_objectiveKeys);

		// SunshineBonus comes from the req_bonus node, and ReqSunShine comes from req_sunshine.
		tempFightMode.SunshineBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_bonus_sunshine),0);
		tempFightMode.ReqSunShine = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_reqSunShine),0);
		//Bonus
		tempFightMode.RipBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_ripBonus),0);
		// MediumComboBonus takes its value from the common_combo_bonus node.
		tempFightMode.MediumComboBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_commonComboBonus),0);
		tempFightMode.ClassComboBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_classComboBonus),0);
		tempFightMode.ShortCinematicBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_shortCinematicBonus),0);
		tempFightMode.ProjectileBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_projectileBonus),0);
		tempFightMode.CinematicBiteBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_cinematicBiteBonus),0);
		tempFightMode.KnockDownBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_knockDownBonus),0);
		tempFightMode.BoostBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_boostBonus),0);
		tempFightMode.WeaponBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_weaponBonus),0);
		tempFightMode.ArmorBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_armorBonus),0);
		tempFightMode.TimeBonus = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_timeBonus),0);
		//Victory and defeat condition
		tempFightMode.RewardOnWin.CurrencyReward.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_winCostGold),0);
		tempFightMode.RewardOnWin.CurrencyReward.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_winCostSilver),0);
		tempFightMode.RewardOnWin.StarReward = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_starsOnWin),0);
		tempFightMode.RewardOnWin.XpReward = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_xpOnWin),0);

		// A loss gets only currency, from the lose_cost nodes. RewardOnLose keeps whatever star
		// and XP values it already holds.
		tempFightMode.RewardOnLose.CurrencyReward.GoldCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_loseCostGold),0);
		tempFightMode.RewardOnLose.CurrencyReward.SilverCoins = Utility.ParseStrToInt(GetDataForNode(m_basePath + a_fightKey + m_loseCostSilver),0);

		tempFightMode.DescriptionText = GetDataForNode(m_basePath + a_fightKey + m_descText);
		tempFightMode.NPCKey = GetDataForNode(m_basePath + a_fightKey + m_npc_key);
		tempFightMode.GachaReward = GetDataForNode(m_basePath + a_fightKey + m_gacha_reward);

		// Try-out is switched on only for the two literal keys fight_4 and fight_6. The comparison
		// is exact and case-sensitive.
		if(a_fightKey == "fight_4" || a_fightKey ==  "fight_6")
		{
			tempFightMode.IsTryOutEnable = true;
		}
		else
		{
			tempFightMode.IsTryOutEnable = false;
		}

		// These loads run last, after OpponentKey, ObjectiveKeys and every other field have been
		// filled in.
		tempFightMode.LoadObjectives();
		tempFightMode.LoadOpponentDefinition();
		tempFightMode.LoadSavedData();
		return tempFightMode;
	}
	


}
