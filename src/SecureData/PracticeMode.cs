/*
 * Practice mode with an empty fight list, no next fight (it returns null), and empty status-saving
 * and fight-selection hooks, so nothing about practice is persisted here.
 */
using UnityEngine;

namespace SecureData
{
	public class PracticeMode : GameModeBase
	{

		// Use this for initialization
		public PracticeMode () : base ()
		{
			m_modeType = eGameMode.PRACTICE;

			m_allFights = new System.Collections.Generic.List<FightModeBase> ();
		}

		~PracticeMode ()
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
