/*
 * Holds one league's data read from XML (display keys, fight key lists, rewards and titles) and
 * its three fight lists, which LeagueManager fills after construction. It loads and saves its
 * lock, unlock and finished flags through LeagueDataManager, keyed by the league key. It steps
 * between main fights around m_currentFight, picks which main and grind fights can be unlocked at
 * the player's wrangler level, and sums stars, sunshine, rip-offs, wins and attempts over its
 * fights.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SecureData
{
	public class LeagueMode : GameModeBase
	{
		/******************************************************************************/
		/************************************ VARIABLES ******************************/
		/*****************************************************************************/
		private string m_icon;

		/// <summary>
		/// These are raw comma-separated key strings; LeagueManager splits them to load each fight.
		/// </summary>
		private string m_fightkeys;

		private string m_wranglerFightkeys;

		private string m_grindFightkeys;

		/// <summary>
		/// Each entry pairs by position with GrindFightkeys and names the main fight whose key
		/// unlocks that grind fight.
		/// </summary>
		private string m_fightsToGrindKeys;

		private string m_leagueTitle;

		private string m_gameOverTitle;

		private int m_zombieRatingDiff;

		public int m_starsOnWin;

		public int m_xpOnWin;

		private string m_npcKey;

		private string[] m_leagueWinMsg;

		private string[] m_leagueUnlockMsg;

		private CurrencyHolder m_currencyOnWin;

		private bool m_isFinished;

		/******************************************************************************/
		/*************************** CONSTRUCTOR & DISTRUCTOR **************************/
		/*****************************************************************************/
		/* Customed constructor */
		public LeagueMode () : base ()
		{
			m_modeType = eGameMode.LEAGUE;

			// All three lists are created here so LeagueManager can add fights right after the
			// reader builds the league.
			m_allFights = new System.Collections.Generic.List<FightModeBase> ();

			m_grindFights = new System.Collections.Generic.List<FightModeBase> ();

			m_wranglerFights = new System.Collections.Generic.List<FightModeBase> ();
		
			// The win currency starts at zero in both slots, and the XML reader does not set it.
			m_currencyOnWin = new CurrencyHolder ((ObscuredInt)0, (ObscuredInt)0);
		}

		/* Gets icon image */
		public string Icon {
			get {
				return m_icon;
			}
			set {
				m_icon = value;
			}
		}

		/* Gets fights keys */
		public string FightKeys {
			get {
				return m_fightkeys;
			}
			set {
				m_fightkeys = value;
			}
		}

		/* Gets wrangler fight keys */
		public string WranglerFightkeys {
			get {
				return m_wranglerFightkeys;
			}
			set {
				m_wranglerFightkeys = value;
			}
		}

		/* Gets grindfight keys */
		public string GrindFightkeys {
			get {
				return m_grindFightkeys;
			}
			set {
				m_grindFightkeys = value;
			}
		}

		/* Gets fights to grind keys */
		public string FightsToGrindKeys {
			get {
				return m_fightsToGrindKeys;
			}
			set {
				m_fightsToGrindKeys = value;
			}
		}

		/* Gets lague title */
		public string LeagueTitle {
			get {
				return m_leagueTitle;
			}
			set {
				m_leagueTitle = value;
			}
		}

		/* Gets game over title */
		public string GameOverTitle {
			get {
				return m_gameOverTitle;
			}
			set {
				m_gameOverTitle = value;
			}
		}

		/* Gets zombie level different */
		public int ZombieRatingDiff {
			get {
				return m_zombieRatingDiff;
			}
			set {
				m_zombieRatingDiff = value;
			}
		}

		/* Gets star on win*/
		public int StarsOnWin {
			get {
				return m_starsOnWin;
			}
			set {
				m_starsOnWin = value;
			}
		}

		/* Gets xp on win */
		public int XpOnWin {
			get {
				return m_xpOnWin;
			}
			set {
				m_xpOnWin = value;
			}
		}

		/* Gets curerency on win */
		public CurrencyHolder CurrencyOnWin {
			get {
				return m_currencyOnWin;
			}
			set {
				m_currencyOnWin = value;
			}
		}

		/* Gets finished status */
		public bool IsFinished {
			get {
				return m_isFinished;
			}
			set {
				m_isFinished = value;
			}
		}

		/* Gets NPC key */
		public string NPCKey {
			get {
				return m_npcKey;
			}
			set {
				m_npcKey = value;
			}
		}

		/* Gets league win message*/
		public string[] LeagueWinMsgKeys {
			get {
				return m_leagueWinMsg;
			}
			set {
				m_leagueWinMsg = value;
			}
		}

		/* Gets league unlock message */
		public string[] LeagueUnlockMsgKeys {
			get {
				return m_leagueUnlockMsg;
			}
			set {
				m_leagueUnlockMsg = value;
			}
		}

		~LeagueMode ()
		{

		}

		/******************************************************************************/
		/******************************* PUBLIC METHODS *******************************/
		/*****************************************************************************/

		/* Sets all status for league */
		public void SetLeagueStatus ()
		{
			LeagueDataManager l_data = new LeagueDataManager (this);

			// With no stored values, a league reads as locked, not unlockable and not finished.
			m_isLocked = l_data.GetLockStatus ();

			m_canBeUnLocked = l_data.GetCanBeUnlocked ();

			m_isFinished = l_data.GetFinishedStatus ();
		}

		/* Returns current fight based on fight key */
		public FightModeBase GetFightFromKey (string a_key)
		{
			for (int i = 0; i < m_allFights.Count; i++)
            {
				if (m_allFights [i].Key == a_key)
                {
					return m_allFights [i];
				}
			}
			return null;
		}

		/* Gets next fight */
		public override FightModeBase GetNextFight ()
		{
			// Both neighbour lookups clamp at the ends: the last fight's next fight is itself and
			// the first fight's previous fight is itself. m_currentFight must be set before either
			// is called.
			int l_index = m_currentFight.Index;

			if (l_index < (m_allFights.Count - 1))
            {
				l_index++;
			}

			return m_allFights [l_index];
		}

		/* Gets previous fight */
		public FightModeBase GetPrevFight ()
		{
			int l_index = m_currentFight.Index;

			if (l_index > 0)
            {
				l_index--;
			}

			return m_allFights [l_index];
		}

		/* Sets current fight */
		public void SetCurrentFight (FightModeBase a_fight)
		{
			m_currentFight = a_fight;
		}

		/* Sets current fight based on index */
		public void SetCurrentFight (int a_fightIndex)
		{
			// The index is not checked here, so an out-of-range value throws from the list
			// indexer.
			m_currentFight = m_allFights [a_fightIndex];
		}

		/* Returns current fight */
		public FightModeBase GetCurrentFight ()
		{
			// Unlike the methods based on m_currentFight, this scans list order from the end and
			// returns the last unlocked fight, or null when all are locked. With fights 0 and 1
			// unlocked it returns fight 1.
			for (int i = m_allFights.Count - 1; i >= 0; i--)
            {
				if (!m_allFights [i].IsLocked)
                {
					return m_allFights [i];
				}
			}

			return null;
		}

		/* Returns fights that can be unlocked */
		public System.Collections.Generic.List<FightModeBase> GetFightsToUnlock ()
		{
			System.Collections.Generic.List<FightModeBase> l_fightList = new System.Collections.Generic.List<FightModeBase> ();
			foreach (FightModeBase l_fight in m_allFights)
			{
				// A fight qualifies when it is still locked, is marked unlockable and meets the
				// wrangler level requirement.
				if (l_fight.IsLocked && l_fight.CanBeUnLocked && OtherConditions (l_fight))
				{
					l_fightList.Add (l_fight);
				}
			}

			return l_fightList;
		}

		/* Return grind fights that can be unlocked */
		public System.Collections.Generic.List<FightModeBase> GetGrindFightsToUnlock ()
		{
			/* Fights that are already unlocked */
			System.Collections.Generic.List<FightModeBase> l_availFights = GetFightsToUnlock ();

			// l_availFights holds main fights that are still locked but ready to unlock. A locked
			// grind fight is returned once its FightUnlockKey matches one of them, and the break
			// keeps it from being added twice.
			System.Collections.Generic.List<FightModeBase> l_grindFightList = new System.Collections.Generic.List<FightModeBase> ();
			foreach (FightModeBase l_fight in GrindFights)
            {
				if (l_fight.IsLocked)
                {
					foreach (FightModeBase t_fight in l_availFights)
					{
						if (l_fight.FightUnlockKey == t_fight.Key)
						{
							l_grindFightList.Add (l_fight);
							break;
						}
					}
				}
			}
			return l_grindFightList;
		}

		/* Returns other conditions */
		private bool OtherConditions (FightModeBase a_fight)
		{
			PlayerProfile l_profile = GameManager.Instance.PlayerProfile;

			// The wrangler level is cast to int for the comparison, and equal levels pass.
			if (a_fight.ReqWranglerLevel <= (int)l_profile.WranglerInfo.WranglerLevel)
            {
				return true;
			}

			return false;
		}

		/* Method used to get total fights stars collected for league */
		public int GetStarsCollected ()
		{
			int l_count = 0;

			foreach (FightModeBase l_fight in m_allFights)
			{
				l_count += l_fight.GetStarsCollected ();
			}

			return l_count;
		}

		/// <summary>
		/// Only this total skips tutorial fights; GetStarsCollected counts every main fight.
		/// </summary>
		public int GetTotalStars ()
		{
			int l_count = 0;

			foreach (FightModeBase l_fight in m_allFights)
			{
                if (l_fight.FightType != eFightType.TUTORIAL_FIGHT)
                {
					l_count += l_fight.TotalStars;
				}
			}

			return l_count;
		}

		/* Saves status */
		public override void SaveStatus ()
		{
			// Writes all three flags under keys built from Key, which are the same keys
			// SetLeagueStatus reads.
			LeagueDataManager l_data = new LeagueDataManager (this);

			l_data.SaveLockStatus ();

			l_data.SaveCanBeUnLockedStatus ();

			l_data.SaveFinishedStatus ();
		}

		/* Returns total sunshine for league fights */
		public int GetTotalSunShineForLeagueFights ()
		{
			int l_count = 0;
			// The foreach casts each entry to FightMode, so every element must be a FightMode or
			// an InvalidCastException is thrown; the other totals cast their lists the same way.
			foreach (FightMode l_fight in m_allFights)
			{
				l_count += l_fight.SunshineBonus;
			}
			return l_count;
		}

		/* On fight selected */
		public override void OnFightSelected ()
		{
			// m_currentFight must be set before a fight is selected.
			m_currentFight.OnFightSelected ();
		}

		/* Method used to get total rip off count for league */
		public int GetRipCountForLeague ()
		{
			int l_count = 0;

			foreach (FightMode l_fight in m_allFights)
			{
				l_count += l_fight.RipOffCount;
			}

			return l_count;
		}

		/* Method used to get total fights won for league */
		public int GetFightsWinCountForLeague ()
		{
			int l_count = 0;

			// Wins and attempts count main, grind and wrangler fights, and LeagueManager's win
			// percentage relies on both using the same three lists.
			foreach (FightMode l_fight in m_allFights)
			{
				l_count += l_fight.FightWins;
			}

			foreach (GrindFightMode l_fight in m_grindFights)
			{
				l_count += l_fight.FightWins;
			}

			foreach (WranglerFightMode l_fight in m_wranglerFights)
			{
				l_count += l_fight.FightWins;
			}

			return l_count;
		}

		/* Method used to get total fights attempted count for league */
		public int GetFightsAttemptCountForLeague ()
		{
			int l_count = 0;

			foreach (FightMode l_fight in m_allFights)
			{
				l_count += l_fight.FightAttempts;
			}

			foreach (GrindFightMode l_fight in m_grindFights)
			{
				l_count += l_fight.FightAttempts;
			}

			foreach (WranglerFightMode l_fight in m_wranglerFights)
			{
				l_count += l_fight.FightAttempts;
			}

			return l_count;
		}
	}
}
