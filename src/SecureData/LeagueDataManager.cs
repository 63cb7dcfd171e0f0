using UnityEngine;

namespace SecureData
{
	/// <summary>
	/// Stores one league's three flags under "&lt;Key&gt;_isLocked", "&lt;Key&gt;_canBeUnLocked"
	/// and "&lt;Key&gt;_isFinished". Two leagues sharing a Key would share flags.
	/// </summary>
	public class LeagueDataManager : DataHandlerBase
	{

		private LeagueMode m_league;

		private string m_isLocked;

		private string m_canBeUnLocked;

		private string m_isFinished;

		// Use this for initialization
		public LeagueDataManager (LeagueMode a_league) : base()
		{
			m_league = a_league;

			m_isLocked = m_league.Key + "_isLocked";

			m_canBeUnLocked = m_league.Key + "_canBeUnLocked";

			m_isFinished = m_league.Key + "_isFinished";
		}

		~LeagueDataManager ()
		{

		}

		/* Saves Lock status for league */
		public void SaveLockStatus ()
		{
			DataUtility.SetBool (m_isLocked, m_league.IsLocked);
		}

		/* Saves can be unlocked status of league */
		public void SaveCanBeUnLockedStatus ()
		{
			DataUtility.SetBool (m_canBeUnLocked, m_league.CanBeUnLocked);
		}

		/* Saves whether league is finished */
		public void SaveFinishedStatus ()
		{
			DataUtility.SetBool (m_isFinished, m_league.IsFinished);
		}

		/* Returns lock status of league */
		public bool GetLockStatus ()
		{
			// With nothing saved, a league reads as locked, not unlockable and not finished.
			return DataUtility.GetBool (m_isLocked, true);
		}

		/* Returns can be unlocked status of league */
		public bool GetCanBeUnlocked ()
		{
			return DataUtility.GetBool (m_canBeUnLocked, false);
		}

		/* Returns whether league is finished */
		public bool GetFinishedStatus ()
		{
			return DataUtility.GetBool (m_isFinished, false);
		}
	}
}
