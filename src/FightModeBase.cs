using System.Collections.Generic;
using UnityEngine;
using SecureData;

/// <summary>
/// One fight of a game mode: its settings from the fight file, its opponent, its challenges and
/// the player's progress in it (lock state, wins, attempts, rip-offs, stars, sunshine), which is
/// saved under keys made from Key, such as "fight_2_isLocked".
/// </summary>
public abstract class FightModeBase
{
	#region Save keys
	private const string m_isLockedKey = "_isLocked";
	private const string m_canBeUnLockedKey = "_canBeUnLocked";
	private const string m_isFinishedKey = "_isFinished";
	private const string m_winsKey = "_wins";
	private const string m_attemptsKey = "_attempts";
	private const string m_ripOffCountKey = "_ripOffCount";
	private const string m_sunShineCollectedKey = "_isSunShineCollected";
	private const string m_gachaRewardKey = "_isGachaRewardCollected";
	private const string m_objectiveStarsKey = "_stars";
	#endregion

	#region Variables
	private GameModeBase m_parentMode;

	private string m_key;
	private string m_name;
	private string m_icon;
	private eFightType m_fightType = eFightType.MAX;
	private eScene m_arenaID = eScene.MAX;
	private int m_index;
	private int m_starsToUnlock;
	private int m_reqWranglerLevel;
	private int m_reqSunShine;
	private int m_sunshineBonus;
	private int m_totalTime;
	private eZombieType m_zombieClass = eZombieType.MAX;
	private string m_zombieId = "NULL";
	private eFightEquipmentPermission m_knucklesOnly = eFightEquipmentPermission.ANY;
	private float m_venomDrainRate;
	private int m_zombieBattleUse;
	private string m_opponentKey = "NULL";
	private string m_objectiveKeys = "NULL";
	private string m_descriptionText;
	private string m_npcKey;
	private string m_gachaReward = "NULL";
	private string m_fightUnlockKey;
	private Reward m_rewardOnWin = new Reward(0, 0, 0, 0);
	private Reward m_rewardOnLose = new Reward(0, 0, 0, 0);

	private bool m_isLocked = true;
	private bool m_canBeUnLocked;
	private bool m_isFinished;
	private int m_fightWins;
	private int m_fightAttempts;
	private int m_ripOffCount;
	private bool m_isSunShineCollected;
	private bool m_collectSunShineThisAttempt;
	private bool m_isRipOffDone;
	private int m_totalStars;
	private Dictionary<string, int> m_objCollection = new Dictionary<string, int>();

	private OppZombieConfigDefinition m_oppZombieConfigDefinition;
	private AbstractZombieConfig m_oppZombieConfig;
	#endregion

	protected FightModeBase(GameModeBase a_parentMode)
	{
		m_parentMode = a_parentMode;
	}

	#region Properties
	/// <summary>The game mode (league) the fight belongs to.</summary>
	public GameModeBase ParentMode { get { return m_parentMode; } }

	/// <summary>The fight's key, its file name; save keys are made from it.</summary>
	public string Key { get { return m_key; } set { m_key = value; } }

	/// <summary>Localization key of the fight's name.</summary>
	public string Name { get { return m_name; } set { m_name = value; } }

	/// <summary>Icon of the fight on the map.</summary>
	public string Icon { get { return m_icon; } set { m_icon = value; } }

	public eFightType FightType { get { return m_fightType; } set { m_fightType = value; } }

	/// <summary>The fight's own arena; MAX leaves the league's arena.</summary>
	public eScene ArenaID { get { return m_arenaID; } set { m_arenaID = value; } }

	/// <summary>Position in its league's fight list.</summary>
	public int Index { get { return m_index; } set { m_index = value; } }

	/// <summary>Stars the player needs to play it (boss fights).</summary>
	public int StarsToUnlock { get { return m_starsToUnlock; } set { m_starsToUnlock = value; } }

	/// <summary>Wrangler level needed to unlock it.</summary>
	public int ReqWranglerLevel { get { return m_reqWranglerLevel; } set { m_reqWranglerLevel = value; } }

	/// <summary>Sunshine the player needs to play it (boss fights).</summary>
	public int ReqSunShine { get { return m_reqSunShine; } set { m_reqSunShine = value; } }

	/// <summary>Sunshine won by the first rip-off in this fight.</summary>
	public int SunshineBonus { get { return m_sunshineBonus; } set { m_sunshineBonus = value; } }

	/// <summary>Fight time in seconds.</summary>
	public int TotalTime { get { return m_totalTime; } set { m_totalTime = value; } }

	/// <summary>Zombie class the player must fight with; MAX for any.</summary>
	public eZombieType ZombieClass { get { return m_zombieClass; } set { m_zombieClass = value; } }

	/// <summary>Zombie the player must fight with; "NULL" for any.</summary>
	public string ZombieId { get { return m_zombieId; } set { m_zombieId = value; } }

	public eFightEquipmentPermission KnucklesOnly { get { return m_knucklesOnly; } set { m_knucklesOnly = value; } }

	/// <summary>Health drained per second by venom; 0 for none.</summary>
	public float VenomDrainRate { get { return m_venomDrainRate; } set { m_venomDrainRate = value; } }

	/// <summary>Brain power (energy) the fight costs.</summary>
	public int ZombieBattleUse { get { return m_zombieBattleUse; } set { m_zombieBattleUse = value; } }

	/// <summary>Key of the opponent in Opponents/OpponentInfo.</summary>
	public string OpponentKey { get { return m_opponentKey; } set { m_opponentKey = value; } }

	/// <summary>Comma separated challenge keys; "NULL" for none.</summary>
	public string ObjectiveKeys { get { return m_objectiveKeys; } set { m_objectiveKeys = value; } }

	public string DescriptionText { get { return m_descriptionText; } set { m_descriptionText = value; } }

	/// <summary>NPC shown with the fight.</summary>
	public string NPCKey { get { return m_npcKey; } set { m_npcKey = value; } }

	/// <summary>Key of the canister won after the fight; "NULL" for none.</summary>
	public string GachaReward { get { return m_gachaReward; } set { m_gachaReward = value; } }

	/// <summary>For a grind fight, the key of the league fight whose unlock opens it.</summary>
	public string FightUnlockKey { get { return m_fightUnlockKey; } set { m_fightUnlockKey = value; } }

	/// <summary>Coins, XP and stars for a win.</summary>
	public Reward RewardOnWin { get { return m_rewardOnWin; } }

	/// <summary>Coins for a loss.</summary>
	public Reward RewardOnLose { get { return m_rewardOnLose; } }

	public bool IsLocked { get { return m_isLocked; } set { m_isLocked = value; } }

	/// <summary>Whether the map may unlock the fight.</summary>
	public bool CanBeUnLocked { get { return m_canBeUnLocked; } set { m_canBeUnLocked = value; } }

	/// <summary>Whether the fight was won at least once.</summary>
	public bool IsFinished { get { return m_isFinished; } set { m_isFinished = value; } }

	public int FightWins { get { return m_fightWins; } }

	public int FightAttempts { get { return m_fightAttempts; } }

	/// <summary>Rip-offs done in this fight, all attempts together.</summary>
	public int RipOffCount { get { return m_ripOffCount; } set { m_ripOffCount = value; } }

	/// <summary>Whether this fight's sunshine bonus was won.</summary>
	public bool IsSunShineCollected { get { return m_isSunShineCollected; } set { m_isSunShineCollected = value; } }

	/// <summary>Whether the sunshine bonus was won in the current attempt.</summary>
	public bool CollectSunShineThisAttempt { get { return m_collectSunShineThisAttempt; } set { m_collectSunShineThisAttempt = value; } }

	/// <summary>Whether a rip-off was done in the current attempt.</summary>
	public bool IsRipOffDone { get { return m_isRipOffDone; } set { m_isRipOffDone = value; } }

	/// <summary>Stars already won per challenge key (0 while not won).</summary>
	public Dictionary<string, int> ObjCollection { get { return m_objCollection; } }

	/// <summary>Stars the fight can give: the win stars plus its challenges' stars.</summary>
	public int TotalStars { get { return m_totalStars; } }

	public OppZombieConfigDefinition OppZombieConfigDefinition { get { return m_oppZombieConfigDefinition; } }

	/// <summary>
	/// The opponent's zombie and gear, built from its definition on first use.
	/// </summary>
	public AbstractZombieConfig OppZombieConfig
	{
		get
		{
			if (m_oppZombieConfig == null && m_oppZombieConfigDefinition != null)
			{
				LoadOpponentConfiguration();
			}
			return m_oppZombieConfig;
		}
	}
	#endregion

	#region Loading
	/// <summary>
	/// Lists the fight's challenges with the stars already won for each, and sums the stars the
	/// fight can give. The challenges must be loaded (SecondaryObjectivesManager.Init).
	/// </summary>
	public void LoadObjectives()
	{
		m_objCollection.Clear();
		m_totalStars = m_rewardOnWin.StarReward;

		if (m_objectiveKeys == "NULL" || m_objectiveKeys == string.Empty)
		{
			return;
		}

		Dictionary<string, SecondaryObjective> l_allObjectives = GameManager.Instance.SecObjMgr.CollectionAllSecObj;
		string[] l_keys = m_objectiveKeys.Trim().Split(',');
		for (int i = 0; i < l_keys.Length; i++)
		{
			string l_objKey = l_keys[i].Trim();
			m_objCollection[l_objKey] = DataUtility.GetInt(m_key + "_" + l_objKey + m_objectiveStarsKey, 0);

			SecondaryObjective l_objective;
			if (l_allObjectives != null && l_allObjectives.TryGetValue(l_objKey, out l_objective))
			{
				m_totalStars += l_objective.SecObjRewardAvailable.StarReward;
			}
		}
	}

	/// <summary>
	/// Looks the opponent up in the opponent data by OpponentKey.
	/// </summary>
	public void LoadOpponentDefinition()
	{
		m_oppZombieConfigDefinition = GameManager.Instance.OpponentMgr.GetOpponentInfo(m_opponentKey);
		m_oppZombieConfig = null;
	}

	/// <summary>
	/// Builds the opponent's zombie and gear afresh from its definition, with its upgrade levels.
	/// </summary>
	public void LoadOpponentConfiguration()
	{
		m_oppZombieConfig = new OpponentZombieConfig(m_oppZombieConfigDefinition);
	}

	/// <summary>
	/// Reads the saved progress. With nothing saved the fight is locked, not unlockable and not
	/// played.
	/// </summary>
	public void LoadSavedData()
	{
		m_isLocked = DataUtility.GetBool(m_key + m_isLockedKey, true);
		m_canBeUnLocked = DataUtility.GetBool(m_key + m_canBeUnLockedKey, false);
		m_isFinished = DataUtility.GetBool(m_key + m_isFinishedKey, false);
		m_fightWins = DataUtility.GetInt(m_key + m_winsKey, 0);
		m_fightAttempts = DataUtility.GetInt(m_key + m_attemptsKey, 0);
		m_ripOffCount = DataUtility.GetInt(m_key + m_ripOffCountKey, 0);
		m_isSunShineCollected = DataUtility.GetBool(m_key + m_sunShineCollectedKey, false);
	}

	/// <summary>
	/// Runs for each league fight in load order. a_checkBossUnlock carries whether the fight
	/// before this one is finished: a boss fight after a finished fight is made unlockable (its
	/// stars and sunshine gate is checked when it is played).
	/// </summary>
	public void Initialize(ref bool a_checkBossUnlock)
	{
		if (a_checkBossUnlock && m_fightType == eFightType.BOSS_FIGHT && m_isLocked && !m_canBeUnLocked)
		{
			m_canBeUnLocked = true;
			SaveFightStats();
		}
		a_checkBossUnlock = m_isFinished;
	}
	#endregion

	#region Progress
	/// <summary>
	/// Starts a new attempt: the per-attempt rip-off and sunshine flags are cleared.
	/// </summary>
	public void OnFightSelected()
	{
		m_isRipOffDone = false;
		m_collectSunShineThisAttempt = false;
	}

	/// <summary>
	/// Counts a played attempt, won or lost.
	/// </summary>
	public void MamageFightEndStats()
	{
		m_fightAttempts++;
	}

	/// <summary>
	/// Counts a win; the first win finishes the fight.
	/// </summary>
	public void ManageFightWinStats()
	{
		m_fightWins++;
		m_isFinished = true;
	}

	/// <summary>
	/// Stars won in this fight: the win stars once finished, plus the stars of its won challenges.
	/// </summary>
	public int GetStarsCollected()
	{
		int l_count = m_isFinished ? m_rewardOnWin.StarReward : 0;
		foreach (int l_stars in m_objCollection.Values)
		{
			l_count += l_stars;
		}
		return l_count;
	}

	/// <summary>
	/// Records and saves the stars won by one challenge of this fight.
	/// </summary>
	public void SaveSpecificObjectiveStars(string a_secondaryObjStrID, int a_starReward)
	{
		m_objCollection[a_secondaryObjStrID] = a_starReward;
		DataUtility.SetInt(m_key + "_" + a_secondaryObjStrID + m_objectiveStarsKey, a_starReward);
	}

	/// <summary>
	/// Saves whether the post-fight canister reward was claimed.
	/// </summary>
	public void SaveFightGachaRewardStatus(bool a_isCollected)
	{
		DataUtility.SetBool(m_key + m_gachaRewardKey, a_isCollected);
	}

	/// <summary>
	/// Whether the post-fight canister reward was claimed.
	/// </summary>
	public bool IsGachaRewardCollected
	{
		get { return DataUtility.GetBool(m_key + m_gachaRewardKey, false); }
	}

	/// <summary>
	/// Saves the fight's progress and its challenges' stars.
	/// </summary>
	public void SaveFightStats()
	{
		DataUtility.SetBool(m_key + m_isLockedKey, m_isLocked);
		DataUtility.SetBool(m_key + m_canBeUnLockedKey, m_canBeUnLocked);
		DataUtility.SetBool(m_key + m_isFinishedKey, m_isFinished);
		DataUtility.SetInt(m_key + m_winsKey, m_fightWins);
		DataUtility.SetInt(m_key + m_attemptsKey, m_fightAttempts);
		DataUtility.SetInt(m_key + m_ripOffCountKey, m_ripOffCount);
		DataUtility.SetBool(m_key + m_sunShineCollectedKey, m_isSunShineCollected);
		foreach (KeyValuePair<string, int> l_pair in m_objCollection)
		{
			DataUtility.SetInt(m_key + "_" + l_pair.Key + m_objectiveStarsKey, l_pair.Value);
		}
	}
	#endregion
}
