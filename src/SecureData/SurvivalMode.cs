/*
 * Survival mode with an empty fight list, no next fight (it returns null), and empty status-saving
 * and fight-selection hooks.
 */
using UnityEngine;

namespace SecureData
{
	public class SurvivalMode : GameModeBase
	{
		
		// Use this for initialization
		public SurvivalMode () : base ()
		{
			m_modeType = eGameMode.SURVIVAL;

			m_allFights = new System.Collections.Generic.List<FightModeBase> ();
		}

		~SurvivalMode ()
		{

		}

		public override FightModeBase GetNextFight ()
		{
			return null;
		}

		public override void SaveStatus ()
		{
			
		}

		public override void OnFightSelected ()
		{
			
		}
	}
}
