/*
 * Owns league progression. At construction it loads every league from the league XML and attaches
 * each league's main, grind and wrangler fights from their own fight files. It then selects the
 * first league as current, writes the initial lock flags for leagues and fights on first launch
 * only, and creates the crown data manager. Afterwards it answers lookups over the shared
 * m_modeList, such as the next or last unlocked league, the player title, totals across leagues,
 * and which leagues and wrangler fights can be unlocked.
 */
using UnityEngine;
using System;

namespace SecureData
{
	public class LeagueManager : GameModeManagerBase
	{
		private CrownInfoManager m_crownInfoManager;

		/* Paths */
		private string m_leagueInfopath = "League/LeagueInfo";

		private string m_fightInfopath = "Fights/LeagueFights/";

		private string m_grindInfopath = "Fights/GrindFights/";

		private string m_wranglerInfoPath = "Fights/WranglerFights/";

		/******************************************************************************/
		/*************************** CONSTRUCTOR & DISTRUCTOR!*************************/
		/*****************************************************************************/
		public LeagueManager () : base ()
		{
			m_currentModeType = eGameMode.LEAGUE;

			/* Loads all mode initial config*/
			Init ();

			/* Loads crown data */
			LoadCrownData ();

		}

		public CrownInfoManager CrownInfoManager {
			get {
				return m_crownInfoManager;
			}
		}

		~LeagueManager ()
		{

		}

		/******************************************************************************/
		/******************************* PUBLIC METHODS *******************************/
		/*****************************************************************************/

		/* Loads Initial defaults info */
		private void Init ()
		{
			/* Loads  leagues info */
			LoadDefaultLeagueInfo ();

			/* Loads current league mode */
			SetCurrentLeague (0);

			// Lock flags are reset and saved only on first launch; on later launches the values
			// each league read from storage in SetLeagueStatus stand.
			if (GameManager.Instance.CurrentGameConfig.IsGameFirstLaunch)
            {
				/* Loads lock status for all leagues */
				SetLeagueLockStatus ();

				/* Loads lock status for all fights and grind fights */
				SetFightLockStatus ();
			}
		}

		/* Loads all league info*/
		private void LoadDefaultLeagueInfo ()
		{
			LeagueInfoReader l_leagueReader = new LeagueInfoReader (m_leagueInfopath, eParserType.GAME_VAR_DATA, true, false);

			// Leagues are created first and fights are attached afterwards, because each fight
			// reader is handed its league object.
			m_modeList = l_leagueReader.GetAllDefaultLeaguesList ();

			/* Load all fights for leagues */
			LoadAllFights ();
		}

        /* Loads all fights for leagues */
		private void LoadAllFights ()
		{
			foreach (LeagueMode l_league in m_modeList)
			{
				LoadFightsForLeague (l_league);

				/* Load all grind other fights */
				LoadGrindFightsForLeague (l_league, null);

				/* Load all wrangler fights */
				LoadWranglerFightsForLeague (l_league, null);
			}
		}

        /* Loads all fights for particular league */
		private void LoadFightsForLeague (LeagueMode a_league)
		{
			int l_index = -1;

			string[] l_fightKeys = a_league.FightKeys.Split (',');
			for (int i = 0; i < l_fightKeys.Length; i++)
            {
				FightInfoReader l_fightInfoReader = new FightInfoReader (m_fightInfopath + l_fightKeys [i], eParserType.GAME_VAR_DATA, true);

				l_index++;

				FightModeBase l_fight = l_fightInfoReader.GetFightMode (l_fightKeys [i], a_league);

				l_fight.Index = l_index;

				// Passes the manager's m_checkBossUnlock by reference, so every fight's Initialize
				// works on that one shared value.
				l_fight.Initialize (ref m_checkBossUnlock);

				a_league.AllFights.Add (l_fight);
			}
		}

		/* Loads all grind fights for league */
		private void LoadGrindFightsForLeague (LeagueMode a_league, GrindFightInfoReader a_grindFightInfoReader)
		{
			int l_index = -1;

			string[] l_grindFightkeys = a_league.GrindFightkeys.Split (',');

			string[] l_fightstoGrindkeys = a_league.FightsToGrindKeys.Split (',');

			for (int i = 0; i < l_grindFightkeys.Length; i++)
            {
				if (l_grindFightkeys [i] == null || l_grindFightkeys [i] == string.Empty)
                {
					continue;
				}

				GrindFightInfoReader l_grindfightInfoReader = new GrindFightInfoReader (m_grindInfopath + l_grindFightkeys [i], eParserType.GAME_VAR_DATA, true);

				// l_index counts only non-empty keys, so "g1,,g2" gives g1 Index 0 and g2 Index 1.
				l_index++;

				FightModeBase l_fight = l_grindfightInfoReader.GetFightMode (l_grindFightkeys [i], a_league);

				l_fight.Index = l_index;

				// The unlock key is paired by raw position i, not by l_index. FightsToGrindKeys
				// therefore needs an entry for every position in GrindFightkeys, skipped empty
				// ones included, or the array access throws. With "g1,g2" and "f2,f4", g2 is
				// unlocked by fight f4.
				l_fight.FightUnlockKey = l_fightstoGrindkeys [i];

				a_league.GrindFights.Add (l_fight);
			}
		}

		/* Loads all wrangler fights for league */
		private void LoadWranglerFightsForLeague (LeagueMode a_league, WranglerFightInfoReader a_wranglerFightInfoReader)
		{
			int l_index = -1;

			string[] l_WranglerFightkeys = a_league.WranglerFightkeys.Split (',');

			for (int i = 0; i < l_WranglerFightkeys.Length; i++)
            {
				if (l_WranglerFightkeys [i] == null || l_WranglerFightkeys [i] == string.Empty)
                {
					continue;
				}

				WranglerFightInfoReader l_wranglerfightInfoReader = new WranglerFightInfoReader (m_wranglerInfoPath + l_WranglerFightkeys [i], eParserType.GAME_VAR_DATA, true);

				// As with grind fights, Index counts only the non-empty wrangler keys.
				l_index++;

				FightModeBase l_fight = l_wranglerfightInfoReader.GetFightMode (l_WranglerFightkeys [i], a_league);

				l_fight.Index = l_index;

				a_league.WranglerFights.Add (l_fight);
			}
		}

		/* Sets current league*/
		public void SetCurrentLeague (int a_leagueIndex)
		{
			// Only the empty-list case is guarded; any other out-of-range index throws from the
			// list indexer.
			if (m_modeList != null && m_modeList.Count > 0)
            {
				m_currentMode = m_modeList [a_leagueIndex] as LeagueMode;
			}
		}

		public void SetCurrentLeague (LeagueMode a_league)
		{
			if (a_league != null)
			{
				m_currentMode = a_league;
			}
		}

		/* Set lock status for all leagues */
		private void SetLeagueLockStatus ()
		{
			for (int i = 0; i < m_modeList.Count; i++)
            {
				// The first league is saved locked but unlockable. Each later league is unlocked
				// only when the one before it is finished and is locked otherwise, and every
				// league's flags are saved.
				if (i == 0)
                {
					m_modeList [i].IsLocked = true;

					m_modeList [i].CanBeUnLocked = true;
				}
				else if ((m_modeList [i - 1] as LeagueMode).IsFinished)
                {
					(m_modeList [i] as LeagueMode).IsLocked = false;
				}
				else
                {
					(m_modeList [i] as LeagueMode).IsLocked = true;
				}
				m_modeList [i].SaveStatus ();
			}
		}

		/* Sets lock status for fights */
		private void SetFightLockStatus ()
		{
			foreach (LeagueMode l_league in m_modeList)
            {
				for (int i = 0; i < l_league.AllFights.Count; i++)
                {
					// Only the first two main fights of the league with Index 0 start unlockable;
					// all others start locked and not unlockable, and each fight saves its flags.
					if ((i == 0 || i == 1) && l_league.Index == 0)
                    {
						l_league.AllFights [i].IsLocked = true;

						l_league.AllFights [i].CanBeUnLocked = true;
					}
					else
                    {
						l_league.AllFights [i].IsLocked = true;

						l_league.AllFights [i].CanBeUnLocked = false;
					}

					l_league.AllFights [i].SaveFightStats ();
				}
			}
		}

		/* Gets random league for enery selection */
		public LeagueMode GetLeague (int a_index)
		{
			if (a_index >= 0 && a_index < m_modeList.Count)
            {
				return m_modeList [a_index] as LeagueMode;
			}

			return null;
		}

		/* Gets random league for key selection */
		public LeagueMode GetLeague (string a_key)
		{
			for (int i = 0; i < m_modeList.Count; i++)
            {
				if ((m_modeList [i] as LeagueMode).Key == a_key)
                {
					return m_modeList [i] as LeagueMode;
				}
			}

			return null;
		}

		/* gets next league*/
		public override LeagueMode GetNextLeague ()
		{
			// This relies on Index matching the list position, and the last league returns itself:
			// with three leagues, index 2 stays 2.
			int l_currentIndex = m_currentMode.Index;

			if (l_currentIndex < (m_modeList.Count - 1))
            {
				l_currentIndex++;
			}

			return m_modeList [l_currentIndex] as LeagueMode;
		}

		/* Gets last unloked league */
		public LeagueMode GetLastUnlockedLeague ()
		{
			// Falls back to the first league when every league is locked.
			LeagueMode l_league = m_modeList [0] as LeagueMode;

			for (int i = m_modeList.Count - 1; i >= 0; i--)
            {
				if (!(m_modeList [i] as LeagueMode).IsLocked)
                {
					l_league = m_modeList [i] as LeagueMode;
					break;
				}
			}
			return l_league;
		}

		/* Gets last finished league for unnlock new league logic*/
		public int GetLastFinishedLeague ()
		{
			/* Default index is 0, if player has not won any league*/
			int l_Index = 0;

			// Searching from the end returns the highest finished index, so finishing leagues 0
			// and 2 gives 2. 0 is returned both when only league 0 is finished and when none is.
			for (int i = m_modeList.Count - 1; i >= 0; i--)
            {
				if ((m_modeList [i] as LeagueMode).IsFinished)
                {
					l_Index = i;
					break;
				}
			}
			return l_Index;
		}

		/* Gets title based on last finished lihgue */
		public string GetPlayeTitle ()
		{
			string l_title = "NULL";

			int l_index = GetLastFinishedLeague ();

			// The last league's GameOverTitle is used once it is the last finished index; with a
			// single league this branch is taken even when nothing is finished. Either title is
			// then used as an I2 localization key.
			if (l_index == m_modeList.Count - 1)
			{
				l_title = (m_modeList [l_index] as LeagueMode).GameOverTitle;
			}
			else
            {
				l_title = (m_modeList [l_index] as LeagueMode).LeagueTitle;
			}

			return I2.Loc.ScriptLocalization.Get (l_title);
		}

		/* Returns total sunshine for all leagues fights */
		public int GetTotalSunShineForLeagues ()
		{
			int l_count = 0;

			foreach (LeagueMode l_league in m_modeList)
			{
				l_count += l_league.GetTotalSunShineForLeagueFights ();
			}

			return l_count;
		}

		/* Returns mode that can be unlock */
		public LeagueMode GetLeaguesToUnlock ()
		{
			LeagueMode l_league = null;

			foreach (GameModeBase l_fight in m_modeList)
			{
				if (l_fight.CanBeUnLocked && l_fight.IsLocked)
				{
					l_league = l_fight as LeagueMode;

					// Besides returning the first locked league that can be unlocked, this marks
					// that league's first main fight as unlockable in memory only. Nothing is
					// saved here, and the league needs at least one main fight.
					l_league.AllFights [0].CanBeUnLocked = true;

					break;
				}
			}

			return l_league;
		}

		/* Returns total rip count for league */
		public int GetTotalRipCountForLeagues ()
		{
			int l_count = 0;

			foreach (LeagueMode l_league in m_modeList)
			{
				l_count += l_league.GetRipCountForLeague ();
			}

			return l_count;
		}

		/* Returns total fights won for league */
		public int GetTotalFightWinCountForLeagues ()
		{
			int l_count = 0;

			foreach (LeagueMode l_league in m_modeList)
			{
				l_count += l_league.GetFightsWinCountForLeague ();
			}

			return l_count;
		}

		/* Returns total fights win percentage */
		public float GetTotalFightWinPercentage ()
		{
			float l_total = 0;

			if (GetTotalFightAttemptCountForLeagues () > 0)
			{
				// Wins and attempts both include grind and wrangler fights: 3 wins over 12
				// attempts gives 25. With no attempts the division is skipped and 0 is returned.
				l_total = (GetTotalFightWinCountForLeagues () / (float)GetTotalFightAttemptCountForLeagues ()) * 100;
			}

			return l_total;
		}

		/* Returns total fights attempted */
		public int GetTotalFightAttemptCountForLeagues ()
		{
			int l_count = 0;

			foreach (LeagueMode l_league in m_modeList)
			{
				l_count += l_league.GetFightsAttemptCountForLeague ();
			}

			return l_count;
		}

		/* Method used to get wrangler fights that can be unlocked */
		public System.Collections.Generic.List<FightModeBase> GetWranglerFightsToUnlock ()
		{
			System.Collections.Generic.List<FightModeBase> l_wranglerFightList = new System.Collections.Generic.List<FightModeBase> ();

			foreach (GameModeBase l_mode in m_modeList)
			{
				foreach (FightModeBase l_fight in l_mode.WranglerFights)
                {
					// A wrangler fight qualifies only while it is locked, when the player's
					// wrangler level reaches its requirement, and when its parent league can be
					// unlocked.
					if (l_fight.IsLocked && l_fight.ReqWranglerLevel <= (int)GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel && l_fight.ParentMode.CanBeUnLocked)
                    {
						l_wranglerFightList.Add (l_fight);
					}
				}
			}

			return l_wranglerFightList;
		}

		/* Method used to load crown related data */
		private void LoadCrownData ()
		{
			m_crownInfoManager = new CrownInfoManager ();
		}

	}
}
