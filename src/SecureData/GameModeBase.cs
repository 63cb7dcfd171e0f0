using System.Collections.Generic;

namespace SecureData
{
	/// <summary>
	/// One mode of play (a league): its key, name and arena, its fights (regular, grind and
	/// wrangler), the fight being played and its lock flags.
	/// </summary>
	public abstract class GameModeBase
	{
		#region Variables
		protected eGameMode m_modeType = eGameMode.MAX;

		protected string m_key;

		protected string m_name;

		protected eScene m_arena = eScene.MAX;

		protected int m_index;

		protected bool m_isLocked = true;

		protected bool m_canBeUnLocked;

		protected List<FightModeBase> m_allFights;

		protected List<FightModeBase> m_grindFights;

		protected List<FightModeBase> m_wranglerFights;

		protected FightModeBase m_currentFight;
		#endregion

		#region Properties
		/// <summary>Which mode this is.</summary>
		public eGameMode ModeType {
			get { return m_modeType; }
		}

		/// <summary>Key of the mode; its saved flags are kept under it.</summary>
		public string Key {
			get { return m_key; }
			set { m_key = value; }
		}

		/// <summary>Localization key of the mode's name.</summary>
		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>Arena of the mode's fights; a fight's own arena overrides it.</summary>
		public eScene Arena {
			get { return m_arena; }
			set { m_arena = value; }
		}

		/// <summary>Position in the manager's mode list.</summary>
		public int Index {
			get { return m_index; }
			set { m_index = value; }
		}

		public bool IsLocked {
			get { return m_isLocked; }
			set { m_isLocked = value; }
		}

		/// <summary>Whether the map may unlock the mode.</summary>
		public bool CanBeUnLocked {
			get { return m_canBeUnLocked; }
			set { m_canBeUnLocked = value; }
		}

		/// <summary>The regular fights, in map order.</summary>
		public List<FightModeBase> AllFights {
			get { return m_allFights; }
		}

		public List<FightModeBase> GrindFights {
			get { return m_grindFights; }
		}

		public List<FightModeBase> WranglerFights {
			get { return m_wranglerFights; }
		}

		/// <summary>The fight being offered or played.</summary>
		public FightModeBase CurrentFight {
			get { return m_currentFight; }
			set { m_currentFight = value; }
		}
		#endregion

		#region Abstract methods
		/// <summary>The fight after the current one.</summary>
		public abstract FightModeBase GetNextFight ();

		/// <summary>Called when the player picks the current fight.</summary>
		public abstract void OnFightSelected ();

		/// <summary>Saves the mode's flags.</summary>
		public abstract void SaveStatus ();
		#endregion
	}
}
