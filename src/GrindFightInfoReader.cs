/*
 * Builds a fight from XML nodes addressed as "root/" plus the fight key plus a field path.
 * GetFightMode creates a GrindFightMode for the league and hands it to ReadFightMode.
 * ReadFightMode sets the key, then the text, number and enum fields, then the win and lose
 * rewards, and last calls the fight's own loaders. A subclass can override GetFightMode to send
 * another FightModeBase through the same reading.
 */
using SecureData;

/// <summary>
/// Builds one GrindFightMode from XML nodes at "root/&lt;fightKey&gt;/&lt;field&gt;". The nodes are a
/// subset of a league fight file's (FightInfoReader) without the score bonuses.
/// </summary>
public class GrindFightInfoReader : XMLReaderBase
{
	#region Private Members
	/// <summary>
	/// Each field path below is appended to this base and the fight key, so each one starts with
	/// '/', and the nested ones such as "/win_cost/gold" keep their inner '/'.
	/// </summary>
	private string m_basePath = "root/";
	private string m_name = "/name";
	private string m_icon = "/icon";
	private string m_type = "/type";
	private string m_arenaId = "/arena_id";
	private string m_reqWrangler = "/req_wrangler";
	private string m_totalTime = "/total_time";
	private string m_zombieClass = "/zombie_class";
	private string m_zombieId = "/zombie_id";
	private string m_knucklesOnly = "/knuckles_only";
	private string m_venomDrainRate = "/venom_drain_rate";
	private string m_zombieBattleUse = "/zombie_battle_use";
	private string m_opponent = "/opponent";
	private string m_objectiveKeys = "/objectives";
	private string m_xpOnWin = "/win_xp";
	private string m_starsOnWin = "/win_stars";
	private string m_winCostGold = "/win_cost/gold";
	private string m_winCostSilver = "/win_cost/silver";
	private string m_loseCostGold = "/lose_cost/gold";
	private string m_loseCostSilver = "/lose_cost/silver";
	private string m_descText = "/description_text";
	private string m_npc_key = "/npc_key";
	private string m_gacha_reward = "/gacha_reward";
	#endregion

	public GrindFightInfoReader(string a_path, eParserType a_resourceType, bool a_shouldCheckLocal, bool a_isFileEncrypted = false) :
	base(a_path, a_resourceType, a_shouldCheckLocal, false)
	{
	}

	/// <summary>
	/// Returns the grind fight a_fightKey of a_league, with its challenges, opponent and saved
	/// progress loaded.
	/// </summary>
	public virtual FightModeBase GetFightMode(string a_fightKey, LeagueMode a_league)
	{
		return ReadFightMode(new GrindFightMode(a_league), a_fightKey);
	}

	/// <summary>
	/// Fills a_fight from the file's nodes for a_fightKey, then loads its challenges, opponent and
	/// saved progress.
	/// </summary>
	protected FightModeBase ReadFightMode(FightModeBase a_fight, string a_fightKey)
	{
		// For a key "Fight3", l_path is "root/Fight3", the name node is "root/Fight3/name" and the
		// gold won is read from "root/Fight3/win_cost/gold".
		string l_path = m_basePath + a_fightKey;
		a_fight.Key = a_fightKey;
		a_fight.Name = GetDataForNode(l_path + m_name);
		a_fight.Icon = GetDataForNode(l_path + m_icon);
		// Enum fields get a fallback when the node text does not parse: MAX for the fight type,
		// arena and zombie class, and ANY for the equipment permission.
		a_fight.FightType = Utility.ParseEnum<eFightType>(eFightType.MAX, GetDataForNode(l_path + m_type));
		a_fight.ArenaID = Utility.ParseEnum<eScene>(eScene.MAX, GetDataForNode(l_path + m_arenaId));
		// Numeric fields pass 0 as the fallback, so an empty or non-numeric node gives 0.
		a_fight.ReqWranglerLevel = Utility.ParseStrToInt(GetDataForNode(l_path + m_reqWrangler), 0);
		a_fight.TotalTime = Utility.ParseStrToInt(GetDataForNode(l_path + m_totalTime), 0);
		a_fight.ZombieClass = Utility.ParseEnum<eZombieType>(eZombieType.MAX, GetDataForNode(l_path + m_zombieClass));
		a_fight.ZombieId = GetDataForNode(l_path + m_zombieId);
		a_fight.KnucklesOnly = Utility.ParseEnum<eFightEquipmentPermission>(eFightEquipmentPermission.ANY, GetDataForNode(l_path + m_knucklesOnly));
		a_fight.VenomDrainRate = Utility.ParseStrToFloat(GetDataForNode(l_path + m_venomDrainRate), 0);
		a_fight.ZombieBattleUse = Utility.ParseStrToInt(GetDataForNode(l_path + m_zombieBattleUse), 0);
		a_fight.OpponentKey = GetDataForNode(l_path + m_opponent);
		a_fight.ObjectiveKeys = GetDataForNode(l_path + m_objectiveKeys);

		// The win reward takes gold, silver, stars and XP. The lose reward takes only gold and
		// silver, so its stars and XP are not set here.
		a_fight.RewardOnWin.CurrencyReward.GoldCoins = Utility.ParseStrToInt(GetDataForNode(l_path + m_winCostGold), 0);
		a_fight.RewardOnWin.CurrencyReward.SilverCoins = Utility.ParseStrToInt(GetDataForNode(l_path + m_winCostSilver), 0);
		a_fight.RewardOnWin.StarReward = Utility.ParseStrToInt(GetDataForNode(l_path + m_starsOnWin), 0);
		a_fight.RewardOnWin.XpReward = Utility.ParseStrToInt(GetDataForNode(l_path + m_xpOnWin), 0);
		a_fight.RewardOnLose.CurrencyReward.GoldCoins = Utility.ParseStrToInt(GetDataForNode(l_path + m_loseCostGold), 0);
		a_fight.RewardOnLose.CurrencyReward.SilverCoins = Utility.ParseStrToInt(GetDataForNode(l_path + m_loseCostSilver), 0);

		a_fight.DescriptionText = GetDataForNode(l_path + m_descText);
		a_fight.NPCKey = GetDataForNode(l_path + m_npc_key);
		a_fight.GachaReward = GetDataForNode(l_path + m_gacha_reward);

		// These loaders run only after every field above has been set on a_fight.
		a_fight.LoadObjectives();
		a_fight.LoadOpponentDefinition();
		a_fight.LoadSavedData();
		return a_fight;
	}
}
