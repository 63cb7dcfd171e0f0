using System.Collections.Generic;
using SecureData;

/// <summary>
/// The player's achievements. Definitions come from "Achievements/AchievementData" (one
/// "ID,Type,Param,Target" a line, '#' lines skipped); Param is ANY, an item key or a zombie class.
/// Counting types complete when their count reaches Target; HEALTH completes on a win with at least
/// Target percent health left, FIGHT_TIME on a win within Target seconds; FIGHTS_WON counts wins and
/// RIP_OFFS fights ended by a rip-off. Progress is saved by SaveAllAchievementData.
/// </summary>
public class AchievementManager
{
	#region Variables
	const string m_progressKey = "_achProgress";
	const string m_stateKey = "_achState";
	const string m_anyParam = "ANY";

	enum eAchievementType
	{
		ZOMBIES_OWNED,
		WEAPONS_BOUGHT,
		ARMORS_BOUGHT,
		UPGRADES_BOUGHT,
		BOSSES_DEFEATED,
		ZOMBIES_DEFEATED,
		HEALTH,
		FIGHT_TIME,
		FIGHTS_WON,
		RIP_OFFS,
		MAX
	}

	enum eAchievementState
	{
		OPEN,
		COMPLETED
	}

	class Achievement
	{
		public string m_id;
		public eAchievementType m_type;
		public string m_param;
		public int m_target;
		public int m_progress;
		public eAchievementState m_state;
	}

	List<Achievement> m_achievements = new List<Achievement>();
	/// <summary>Completed since launch and not yet claimed.</summary>
	List<Achievement> m_newlyCompleted = new List<Achievement>();
	#endregion

	#region Properties
	/// <summary>
	/// Achievements completed since launch that are still unclaimed (the result flow shows them).
	/// </summary>
	public int AchievementCount
	{
		get { return m_newlyCompleted.Count; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Reads the definitions and the saved progress.
	/// </summary>
	public void Init()
	{
		m_achievements.Clear();
		m_newlyCompleted.Clear();
		foreach (string[] l_parts in TextReaderBase.ReadRows("Achievements/AchievementData"))
		{
			if (l_parts.Length < 4)
				continue;

			Achievement l_achievement = new Achievement();
			l_achievement.m_id = l_parts[0];
			l_achievement.m_type = Utility.ParseEnum<eAchievementType>(eAchievementType.MAX, l_parts[1]);
			l_achievement.m_param = l_parts[2];
			l_achievement.m_target = Utility.ParseStrToInt(l_parts[3], 1);
			l_achievement.m_progress = DataUtility.GetInt(l_achievement.m_id + m_progressKey, 0);
			l_achievement.m_state = (eAchievementState)DataUtility.GetInt(l_achievement.m_id + m_stateKey, (int)eAchievementState.OPEN);
			m_achievements.Add(l_achievement);
		}
	}

	/// <summary>
	/// Saves every achievement's progress and state.
	/// </summary>
	public void SaveAllAchievementData()
	{
		foreach (Achievement l_achievement in m_achievements)
		{
			SaveAchievement(l_achievement);
		}
	}

	/// <summary>
	/// Completed achievements (the top bar's badge).
	/// </summary>
	public int GetUnclaimedAchievementCount()
	{
		int l_count = 0;
		foreach (Achievement l_achievement in m_achievements)
		{
			if (l_achievement.m_state == eAchievementState.COMPLETED)
				l_count++;
		}
		return l_count;
	}

	/// <summary>A zombie was bought.</summary>
	public void CheckAchievementsForZombiesOwned(Zombie a_zombie)
	{
		Count(eAchievementType.ZOMBIES_OWNED, a_zombie.Key, a_zombie.Type.ToString());
	}

	/// <summary>A weapon was bought.</summary>
	public void CheckAchievementsForWeapon(string a_key)
	{
		Count(eAchievementType.WEAPONS_BOUGHT, a_key, a_key);
	}

	/// <summary>An armour was bought.</summary>
	public void CheckAchievementsForArmor(string a_key)
	{
		Count(eAchievementType.ARMORS_BOUGHT, a_key, a_key);
	}

	/// <summary>An equipment upgrade was bought.</summary>
	public void CheckAchievementsForUpgrades()
	{
		Count(eAchievementType.UPGRADES_BOUGHT, m_anyParam, m_anyParam);
	}

	/// <summary>A fight ended: a won boss fight counts for the player's zombie.</summary>
	public void CheckAchievementsForBosses(Zombie a_myZombie)
	{
		if (GameManager.Instance.CurrentFightMode.FightType == eFightType.BOSS_FIGHT && GameManager.Instance.ScoreMgr.IsWin)
			Count(eAchievementType.BOSSES_DEFEATED, a_myZombie.Key, a_myZombie.Type.ToString());
	}

	/// <summary>A fight ended with a_healthPercent of the player's health left.</summary>
	public void CheckAchievementsForHealth(float a_healthPercent)
	{
		if (!GameManager.Instance.ScoreMgr.IsWin)
			return;
		foreach (Achievement l_achievement in m_achievements)
		{
			if (l_achievement.m_type == eAchievementType.HEALTH && a_healthPercent >= l_achievement.m_target)
				Complete(l_achievement);
		}
	}

	/// <summary>A fight was won: the opponent's zombie counts as defeated.</summary>
	public void CheckAchievementsForZombiesDefeated(Zombie a_opponentZombie, Zombie a_myZombie)
	{
		Count(eAchievementType.ZOMBIES_DEFEATED, a_opponentZombie.Key, a_opponentZombie.Type.ToString());
	}

	/// <summary>A fight was won after a_elapsed of its a_total seconds.</summary>
	public void ChechAchievementForTime(float a_elapsed, float a_total)
	{
		foreach (Achievement l_achievement in m_achievements)
		{
			if (l_achievement.m_type == eAchievementType.FIGHT_TIME && a_elapsed <= l_achievement.m_target)
				Complete(l_achievement);
		}
	}

	/// <summary>A fight ended: a win counts for the player's zombie.</summary>
	public void CheckAchievementsForFights(CharacterController a_player, bool a_isWin)
	{
		Zombie l_zombie = a_player.MyZombieConfig.MyZombie;
		if (a_isWin)
			Count(eAchievementType.FIGHTS_WON, l_zombie.Key, l_zombie.Type.ToString());
	}

	/// <summary>
	/// The player's moves: at the fight's end (a_isFightEnd) a rip-off done in it counts for the
	/// player's zombie.
	/// </summary>
	public void CheckAchievementsForMoves(CharacterController a_player, CharacterStateMonitor.eCharacterStates a_state, bool a_isFightEnd)
	{
		Zombie l_zombie = a_player.MyZombieConfig.MyZombie;
		if (a_isFightEnd && GameManager.Instance.CurrentFightMode.IsRipOffDone)
			Count(eAchievementType.RIP_OFFS, l_zombie.Key, l_zombie.Type.ToString());
	}
	#endregion

	#region Private methods
	/// <summary>
	/// Adds one to every open achievement of the type whose param is ANY, a_key or a_class.
	/// </summary>
	void Count(eAchievementType a_type, string a_key, string a_class)
	{
		foreach (Achievement l_achievement in m_achievements)
		{
			if (l_achievement.m_type == a_type && l_achievement.m_state == eAchievementState.OPEN
			    && (l_achievement.m_param == m_anyParam || l_achievement.m_param == a_key || l_achievement.m_param == a_class))
			{
				l_achievement.m_progress++;
				if (l_achievement.m_progress >= l_achievement.m_target)
					Complete(l_achievement);
			}
		}
	}

	void Complete(Achievement a_achievement)
	{
		if (a_achievement.m_state != eAchievementState.OPEN)
			return;
		a_achievement.m_state = eAchievementState.COMPLETED;
		m_newlyCompleted.Add(a_achievement);
	}

	void SaveAchievement(Achievement a_achievement)
	{
		DataUtility.SetInt(a_achievement.m_id + m_progressKey, a_achievement.m_progress);
		DataUtility.SetInt(a_achievement.m_id + m_stateKey, (int)a_achievement.m_state);
	}
	#endregion
}
