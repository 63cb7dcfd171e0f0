using System.Collections.Generic;

namespace SecureData
{
	/// <summary>
	/// Holds the modes (leagues) of one kind of play and the one being played.
	/// </summary>
	public abstract class GameModeManagerBase
	{
		#region Variables
		protected eGameMode m_currentModeType = eGameMode.MAX;

		protected List<GameModeBase> m_modeList = new List<GameModeBase> ();

		protected GameModeBase m_currentMode;

		/// <summary>
		/// Passed by ref through the fights while they load; see FightModeBase.Initialize.
		/// </summary>
		protected bool m_checkBossUnlock;
		#endregion

		#region Properties
		/// <summary>The modes, in data order.</summary>
		public List<GameModeBase> ModeList {
			get { return m_modeList; }
		}

		/// <summary>The mode being played.</summary>
		public GameModeBase CurrentMode {
			get { return m_currentMode; }
		}
		#endregion

		/// <summary>The league after the current one.</summary>
		public abstract LeagueMode GetNextLeague ();
	}
}
