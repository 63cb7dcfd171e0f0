using UnityEngine;

namespace SecureData
{
	public class LeagueManagerDataManager : DataHandlerBase
	{

		private string m_lastSelectedLeague;

		// Use this for initialization
		public LeagueManagerDataManager () : base ()
		{
			// One fixed key, not prefixed by league, so only one selection is kept.
			m_lastSelectedLeague = "_lastSelectedLeague";
		}

		~LeagueManagerDataManager ()
		{

		}

		/* Saves last selected league */
		public void SaveSelectedLeague ()
		{
			DataUtility.SetString (m_lastSelectedLeague, GameManager.Instance.CurrentGameMode.Key);

		}

		/* Returns last selected league */
		public string GetSelectedLeague ()
		{
			// Returns the text "NULL" when nothing was saved.
			return DataUtility.GetString (m_lastSelectedLeague, "NULL");
		}
	}
}
