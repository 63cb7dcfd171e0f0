/*
 * Practice manager that sets no current mode of its own and has no next league, always returning
 * null.
 */
using UnityEngine;

namespace SecureData
{
	public class PracticeManager : GameModeManagerBase
	{

		// Use this for initialization
		public PracticeManager () : base ()
		{
			
		}

		~PracticeManager ()
		{

		}

		public override LeagueMode GetNextLeague ()
		{
			return null;
		}
	}
}
