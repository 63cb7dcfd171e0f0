/*
 * Reads and writes only a league's finished flag, under the same "<key>_isFinished" name
 * LeagueDataManager uses, so both classes share that stored value.
 */
using UnityEngine;

namespace SecureData
{
	public class LeagueModeDataManager : DataHandlerBase
	{

		private string m_isFinished;
						
		private LeagueMode m_league;

		public LeagueModeDataManager (LeagueMode a_league) : base ()
		{
			m_league = a_league;

			m_isFinished = a_league.Key + "_isFinished";
		}

		~LeagueModeDataManager ()
		{

		}

		/* Saves whether league is finished */
		public void SaveFinishedStatus ()
		{
			DataUtility.SetBool (m_isFinished, m_league.IsFinished);
		}

		/* Returns whether league is finished */
		public bool GetFinishedStatus ()
		{
			return DataUtility.GetBool (m_isFinished, false);
		}

	}
}
