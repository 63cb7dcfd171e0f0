/*
 * Survival manager that starts with a fresh SurvivalMode as its current mode and has no next
 * league, always returning null.
 */
using UnityEngine;

namespace SecureData
{
	public class SurvivalManager : GameModeManagerBase
	{

		// Use this for initialization
		public SurvivalManager () : base ()
		{
			m_currentMode = new SurvivalMode ();
		}

		~SurvivalManager ()
		{

		}

		public override LeagueMode GetNextLeague ()
		{
			return null;
		}
	}
}
