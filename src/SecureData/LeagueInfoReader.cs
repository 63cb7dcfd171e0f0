/*
 * Builds the list of leagues from the league XML. Every child node of root is a league key, and
 * each league's fields are read from sub-nodes at "root/<key>/<field>". The values are parsed into
 * a LeagueMode, which then loads its persisted lock, unlock and finished flags. The order of the
 * returned list, and each league's Index, follow the child order in the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace SecureData
{
	[System.Serializable]
	public class LeagueInfoReader : XMLReaderBase
	{
		/******************************************************************************/
		/*************************** VARIABLES ***************************************/
		/*****************************************************************************/

		/* Paths*/
		string m_name = "/name";

		/// <summary>
		/// Each path starts with a slash so it can be appended directly to "root/&lt;key&gt;".
		/// </summary>
		string m_icon = "/icon";

		string m_arena = "/arena_id";

		string m_fights = "/fights";

		string m_wranglerFights = "/wrangler_fights";

		string m_grindFights = "/grind_fights";

		string m_winXp = "/win_xp";

		string m_winStars = "/win_stars";

		string m_fighstToGrind = "/fights_to_grind";

		string m_npcKey = "/npc_key";

		string m_leagueWinMsg = "/league_win_msg";

		string m_leagueUnlockMsg = "/league_unlock_msg";

		string m_leagueTitle = "/league_title";

		string m_gameOverTitle = "/game_over_title";

		string m_softGateZombieLevelDiff = "/softGateZombieLevelDiff";

		/******************************************************************************/
		/*************************** CONSTRUCTOR & DISTRUCTOR **************************/
		/*****************************************************************************/

		/* XMl reader custom constructor*/
		public LeagueInfoReader (string a_path, eParserType a_resourceType, bool a_shouldCheckResources, bool a_isFileEncrypted = false) : base (a_path, a_resourceType, a_shouldCheckResources, false)
		{
			
		}

		~LeagueInfoReader ()
		{

		}

		/******************************************************************************/
		/******************************* PUBLIC METHODS *******************************/
		/*****************************************************************************/

		/* Returns all default league information */
		public List<GameModeBase> GetAllDefaultLeaguesList ()
		{
			List<GameModeBase> l_modeList = new List<GameModeBase> ();

			List<string> l_children = GetAllChildrenNodeNamesList ("root");

			// i counts positions, so each league's Index equals its place in the returned list;
			// LeagueManager.GetNextLeague indexes m_modeList with that value.
			int i = 0;

			foreach (string l_leagueKey in l_children) {
                LeagueMode l_league = GetLeageMode(l_leagueKey);
				l_league.Index = i;
				l_modeList.Add (l_league);
				i++;
			}
			return l_modeList;
		}

		/******************************************************************************/
		/****************************** PRIVATE METHODS *******************************/
		/*****************************************************************************/

		/* Returns league information */
		private LeagueMode GetLeageMode (string a_leagueKey)
		{
			LeagueMode l_mode = new LeagueMode ();

			// For a key L1, the name is read from "root/L1/name" and the icon from "root/L1/icon".
			string l_leaguePath = "root/" + a_leagueKey;

			l_mode.Key = a_leagueKey;

            l_mode.Name = GetDataForNode(l_leaguePath + m_name);

            l_mode.Icon = GetDataForNode(l_leaguePath + m_icon);

            // The arena text is parsed into eScene, with eScene.MAX passed to ParseEnum alongside
            // it.
            l_mode.Arena = Utility.ParseEnum<eScene>(eScene.MAX, GetDataForNode(l_leaguePath + m_arena));

            l_mode.FightKeys = GetDataForNode(l_leaguePath + m_fights);

            l_mode.WranglerFightkeys = GetDataForNode(l_leaguePath + m_wranglerFights);

            l_mode.GrindFightkeys = GetDataForNode(l_leaguePath + m_grindFights);

            l_mode.FightsToGrindKeys = GetDataForNode(l_leaguePath + m_fighstToGrind);

            l_mode.XpOnWin = Utility.ParseStrToInt(GetDataForNode(l_leaguePath + m_winXp), 0);

            l_mode.StarsOnWin = Utility.ParseStrToInt(GetDataForNode(l_leaguePath + m_winStars), 0);

            l_mode.NPCKey = GetDataForNode(l_leaguePath + m_npcKey);

            // Message keys are comma-separated: "a,b" gives two keys, and an empty string gives an
            // array holding one empty string.
            l_mode.LeagueWinMsgKeys = GetDataForNode(l_leaguePath + m_leagueWinMsg).Split(',');

            l_mode.LeagueUnlockMsgKeys = GetDataForNode(l_leaguePath + m_leagueUnlockMsg).Split(',');

            l_mode.LeagueTitle = GetDataForNode(l_leaguePath + m_leagueTitle);

            l_mode.GameOverTitle = GetDataForNode(l_leaguePath + m_gameOverTitle);

            // The rating difference passes 10 to ParseStrToInt, where XP and stars pass 0.
            l_mode.ZombieRatingDiff = Utility.ParseStrToInt(GetDataForNode(l_leaguePath + m_softGateZombieLevelDiff), 10);
			
			// This must come after Key is set, because LeagueDataManager builds its storage keys
			// from the league key in its constructor.
			l_mode.SetLeagueStatus ();

			return l_mode;
		}
	}
}
