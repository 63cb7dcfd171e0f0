using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rewards of the fight in progress. The fight pays RewardOnWin, scaled by the repeat-play
/// multiplier, or RewardOnLose. Challenges with no condition or a game-init condition pay during
/// the fight (GameManager.UpdateResultInPlayerProfileForSpecificChallenges), so the total paid at
/// the end (TotalRewardWithFightEndChallengesOnly) adds only the fight-end challenges; the total
/// with every challenge is for display.
/// </summary>
public class ScoringManager
{
	#region Variables
	FightModeBase m_currentFightMode;
	SecondaryObjectivesManager m_secObjMgr;
	bool m_isWin;
	float m_fightStartTime;
	float m_fightTimeElapsed;
	Reward m_fightReward = NewReward();
	Reward m_challengeBonusFightEndOnly = NewReward();
	Reward m_challengeBonusAll = NewReward();
	Reward m_totalRewardWithFightEndChallengesOnly = NewReward();
	Reward m_totalRewardAllChallengesIncluded = NewReward();
	#endregion

	#region Properties
	/// <summary>The fight being scored.</summary>
	public FightModeBase CurrentFightMode
	{
		set { m_currentFightMode = value; }
	}

	/// <summary>The objectives of the fight being scored.</summary>
	public SecondaryObjectivesManager SecObjMgr
	{
		set { m_secObjMgr = value; }
	}

	/// <summary>True once FightWinCalculations has run for this fight.</summary>
	public bool IsWin
	{
		get { return m_isWin; }
	}

	/// <summary>Seconds from ResetAllScores to FightEndCalculations.</summary>
	public float FightTimeElapsed
	{
		get { return m_fightTimeElapsed; }
	}

	/// <summary>What the profile receives at the end of the fight.</summary>
	public Reward TotalRewardWithFightEndChallengesOnly
	{
		get { return m_totalRewardWithFightEndChallengesOnly; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Clears every score and starts the fight clock.
	/// </summary>
	public void ResetAllScores()
	{
		m_isWin = false;
		m_fightStartTime = Time.time;
		m_fightTimeElapsed = 0f;
		m_fightReward = NewReward();
		m_challengeBonusFightEndOnly = NewReward();
		m_challengeBonusAll = NewReward();
		m_totalRewardWithFightEndChallengesOnly = NewReward();
		m_totalRewardAllChallengesIncluded = NewReward();
		m_fightBonus = 0;
	}

	/// <summary>
	/// Stops the fight clock.
	/// </summary>
	public void FightEndCalculations()
	{
		m_fightTimeElapsed = Time.time - m_fightStartTime;
	}

	/// <summary>
	/// Sums the rewards earned by challenges that pay at the fight's end.
	/// </summary>
	public void CalculateChallengeBonusOnlyFightEndChallenges()
	{
		m_challengeBonusFightEndOnly = SumChallenges(true);
	}

	/// <summary>
	/// Sums the rewards earned by every challenge of the fight.
	/// </summary>
	public void CalculateChallengeBonusAllChallenges()
	{
		m_challengeBonusAll = SumChallenges(false);
	}

	/// <summary>
	/// A win pays RewardOnWin plus the fight's bonuses in silver, its coins and XP scaled by the
	/// multiplier for the number of wins.
	/// </summary>
	public void FightWinCalculations()
	{
		m_isWin = true;
		AddWinBonuses();
		Reward l_win = m_currentFightMode.RewardOnWin;
		float l_multiplier = SecureData.GameManager.Instance.GetRewardMultiplier(m_currentFightMode.FightWins);
		m_fightReward = NewReward();
		m_fightReward.CurrencyReward.GoldCoins = (int)(l_win.CurrencyReward.GoldCoins * l_multiplier);
		m_fightReward.CurrencyReward.SilverCoins = (int)((l_win.CurrencyReward.SilverCoins + m_fightBonus) * l_multiplier);
		m_fightReward.XpReward = (int)(l_win.XpReward * l_multiplier);
		m_fightReward.StarReward = l_win.StarReward;
	}

	/// <summary>
	/// A loss pays RewardOnLose.
	/// </summary>
	public void FightLoseCalculations()
	{
		m_isWin = false;
		m_fightReward = NewReward();
		Add(m_fightReward, m_currentFightMode.RewardOnLose);
	}

	/// <summary>
	/// Fight reward plus fight-end challenges.
	/// </summary>
	public void CalculateTotalRewardWithFightEndChallengesOnly()
	{
		m_totalRewardWithFightEndChallengesOnly = NewReward();
		Add(m_totalRewardWithFightEndChallengesOnly, m_fightReward);
		Add(m_totalRewardWithFightEndChallengesOnly, m_challengeBonusFightEndOnly);
	}

	/// <summary>
	/// Fight reward plus every challenge.
	/// </summary>
	public void CalculateTotalRewardAllChallengesIncluded()
	{
		m_totalRewardAllChallengesIncluded = NewReward();
		Add(m_totalRewardAllChallengesIncluded, m_fightReward);
		Add(m_totalRewardAllChallengesIncluded, m_challengeBonusAll);
	}
	#endregion

	#region Private methods
	static Reward NewReward()
	{
		return new Reward(0, 0, 0, 0);
	}

	static void Add(Reward a_total, Reward a_reward)
	{
		a_total.CurrencyReward.GoldCoins += a_reward.CurrencyReward.GoldCoins;
		a_total.CurrencyReward.SilverCoins += a_reward.CurrencyReward.SilverCoins;
		a_total.XpReward += a_reward.XpReward;
		a_total.StarReward += a_reward.StarReward;
	}

	/// <summary>
	/// Earned rewards of the fight's challenges; with a_fightEndOnly, those paid during the fight
	/// (no condition, game init) are left out.
	/// </summary>
	Reward SumChallenges(bool a_fightEndOnly)
	{
		Reward l_sum = NewReward();
		Dictionary<string, SecondaryObjective> l_objectives = m_secObjMgr.CollectionCurrentFightSecObj;
		if (l_objectives == null)
			return l_sum;

		foreach (KeyValuePair<string, SecondaryObjective> l_pair in l_objectives)
		{
			eSecObjFightEndCondition l_condition = l_pair.Value.SecObjFightEndCondition;
			if (a_fightEndOnly && (l_condition == eSecObjFightEndCondition.NO_CONDITION || l_condition == eSecObjFightEndCondition.GAME_INIT))
				continue;
			Add(l_sum, l_pair.Value.SecObjRewardEarned);
		}
		return l_sum;
	}
	#endregion

	#region Fight bonuses
	int m_fightBonus;
	InGameEventManager m_inGameEventMgr;
	InGameTextSystemController m_inGameTextController;

	/// <summary>Player 1's events, whose moves earn the fight's bonuses.</summary>
	public InGameEventManager InGameEventMgr
	{
		set { m_inGameEventMgr = value; }
	}

	/// <summary>Shows each bonus as it is earned.</summary>
	public InGameTextSystemController InGameTextController
	{
		set { m_inGameTextController = value; }
	}

	/// <summary>
	/// Adds (true) or removes (false) the handlers that count player 1's landed combos and used boosts
	/// at the bonuses of the fight (league, boss and tutorial fights have bonuses).
	/// </summary>
	public void RegisterCallbacks(bool a_register)
	{
		if (a_register)
		{
			m_inGameEventMgr.m_HandleIndividualComboAttacks_CollVector += OnComboLanded;
			m_inGameEventMgr.m_BoostActivatedInFight += OnBoostUsed;
		}
		else
		{
			m_inGameEventMgr.m_HandleIndividualComboAttacks_CollVector -= OnComboLanded;
			m_inGameEventMgr.m_BoostActivatedInFight -= OnBoostUsed;
		}
	}

	void OnComboLanded(Custom.UFE.eAnimationMovesState a_move, Vector3 a_hitPoint)
	{
		FightMode l_fight = m_currentFightMode as FightMode;
		if (l_fight == null)
		{
			return;
		}
		switch (Custom.UFE.ControlsScript.Unarmed(a_move))
		{
			case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic: AddBonus(l_fight.ShortCinematicBonus); break;
			case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile: AddBonus(l_fight.ProjectileBonus); break;
			case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite: AddBonus(l_fight.CinematicBiteBonus); break;
			case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown: AddBonus(l_fight.KnockDownBonus); break;
			case Custom.UFE.eAnimationMovesState.comboAttack_10:
			case Custom.UFE.eAnimationMovesState.comboAttack_11:
			case Custom.UFE.eAnimationMovesState.comboAttack_12:
			case Custom.UFE.eAnimationMovesState.comboAttack_13:
			case Custom.UFE.eAnimationMovesState.comboAttack_14: AddBonus(l_fight.ClassComboBonus); break;
			default: AddBonus(l_fight.MediumComboBonus); break;
		}
	}

	void OnBoostUsed(string a_boostID)
	{
		FightMode l_fight = m_currentFightMode as FightMode;
		if (l_fight != null)
		{
			AddBonus(l_fight.BoostBonus);
		}
	}

	void AddBonus(int a_bonus)
	{
		m_fightBonus += a_bonus;
		if (m_inGameTextController != null && a_bonus > 0)
		{
			m_inGameTextController.ShowScoreBonus(a_bonus);
		}
	}

	/// <summary>
	/// The bonuses of a win: the rip-off, fighting with a weapon and with armour, and each second left
	/// on the clock.
	/// </summary>
	void AddWinBonuses()
	{
		FightMode l_fight = m_currentFightMode as FightMode;
		if (l_fight == null)
		{
			return;
		}
		AbstractZombieConfig l_config = SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
		if (l_fight.IsRipOffDone) m_fightBonus += l_fight.RipBonus;
		if (l_config.MyWeapon != null) m_fightBonus += l_fight.WeaponBonus;
		if (l_config.MyArmor != null) m_fightBonus += l_fight.ArmorBonus;
		m_fightBonus += l_fight.TimeBonus * System.Math.Max(0, (int)(l_fight.TotalTime - m_fightTimeElapsed));
	}
	#endregion
}
