namespace SecureData
{
	/// <summary>
	/// Menu settings shared across scenes: the maximum values of the lab's progress bars, the
	/// screen the menu scene opens on, and the store entry conditions other screens leave for the
	/// lab (tab, zombie to highlight or class to select, sub-screen to open, listing mode).
	/// </summary>
	public class MenuConfig
	{
		#region Progress bar maximums
		private int m_maxHealthProgressBarValue;
		private int m_maxDamageProgressBarValue;
		private int m_maxSPProgressBarValue;
		private int m_maxValueForWeaponDamageBar;
		private int m_maxValueForArmorProgressBar;
		#endregion

		#region Store entry conditions
		/// <summary>
		/// Which items the lab lists. Not part of the entry conditions reset: callers set it before
		/// and after resetting those.
		/// </summary>
		public eStorePurchaseStatus m_purchaseDisplay = eStorePurchaseStatus.ALL;

		/// <summary>
		/// StatsScreen opens the lab straight on m_selectedZombieConfig's stats.
		/// </summary>
		public LabZombieScreenController.eZombieLabStates m_zombieLabState;

		/// <summary>
		/// StatsScreen opens the lab straight on m_selectedEquipment's stats.
		/// </summary>
		public LabEquipmentController.eEquipmentStates m_equipmentState;

		public AbstractZombieConfig m_selectedZombieConfig;

		public Equipment m_selectedEquipment;

		private eStoreTab m_selectTabInStore;
		private string m_zombieKeyToBeHightlightdInStore;
		private eZombieType m_zombieTypeToBeSelectedInStore;
		#endregion

		private eMenuStates m_startStateForMenu = eMenuStates.HOME_SCREEN;

		/// <summary>
		/// Takes the maximum values of the health, damage, special, weapon damage and armor bars.
		/// </summary>
		public MenuConfig(int a_maxHealth, int a_maxDamage, int a_maxSP, int a_maxWeaponDamage, int a_maxArmor)
		{
			m_maxHealthProgressBarValue = a_maxHealth;
			m_maxDamageProgressBarValue = a_maxDamage;
			m_maxSPProgressBarValue = a_maxSP;
			m_maxValueForWeaponDamageBar = a_maxWeaponDamage;
			m_maxValueForArmorProgressBar = a_maxArmor;
			ResetStoreEntryConditions();
		}

		#region Properties
		/// <summary>Full scale of the zombie health bar.</summary>
		public int MaxHealthProgressBarValue { get { return m_maxHealthProgressBarValue; } }

		/// <summary>Full scale of the zombie damage bar.</summary>
		public int MaxDamageProgressBarValue { get { return m_maxDamageProgressBarValue; } }

		/// <summary>Full scale of the zombie specials bar.</summary>
		public int MaxSPProgressBarValue { get { return m_maxSPProgressBarValue; } }

		/// <summary>Full scale of the weapon damage bar.</summary>
		public int MaxValueForWeaponDamageBar { get { return m_maxValueForWeaponDamageBar; } }

		/// <summary>Full scale of the armor protection bar.</summary>
		public int MaxValueForArmorProgressBar { get { return m_maxValueForArmorProgressBar; } }

		/// <summary>The lab tab to open on; Max leaves the lab's own choice.</summary>
		public eStoreTab SelectTabInStore
		{
			get { return m_selectTabInStore; }
			set { m_selectTabInStore = value; }
		}

		/// <summary>Key of the zombie the lab highlights; the string "NULL" for none.</summary>
		public string ZombieKeyToBeHightlightdInStore
		{
			get { return m_zombieKeyToBeHightlightdInStore; }
			set { m_zombieKeyToBeHightlightdInStore = value; }
		}

		/// <summary>Zombie class the lab selects; MAX for none.</summary>
		public eZombieType ZombieTypeToBeSelectedInStore
		{
			get { return m_zombieTypeToBeSelectedInStore; }
			set { m_zombieTypeToBeSelectedInStore = value; }
		}

		/// <summary>The screen the menu scene opens on.</summary>
		public eMenuStates StartStateForMenu
		{
			get { return m_startStateForMenu; }
			set { m_startStateForMenu = value; }
		}
		#endregion

		/// <summary>
		/// Clears what the lab is asked to open on: no tab, no highlighted zombie or class, the
		/// selection sub-screens and no selected zombie or equipment.
		/// </summary>
		public void ResetStoreEntryConditions()
		{
			m_selectTabInStore = eStoreTab.Max;
			m_zombieKeyToBeHightlightdInStore = "NULL";
			m_zombieTypeToBeSelectedInStore = eZombieType.MAX;
			m_zombieLabState = LabZombieScreenController.eZombieLabStates.SelectionScreen;
			m_equipmentState = LabEquipmentController.eEquipmentStates.SelectionScreen;
			m_selectedZombieConfig = null;
			m_selectedEquipment = null;
		}
	}
}
