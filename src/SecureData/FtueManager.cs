/*
 * Runs the first-time user experience as a sequence of phases. The current phase is read from
 * FtueDataHandler at construction, and every change made through CurrentStage is written straight
 * back to it. CheckForFtueAction acts on the phase: it starts the tutorial fight, opens the lab
 * menu on the right tab, or forces completion. Reaching FTUE_COMPLET, either by setting the
 * property or by forcing, resets the handler's FTUE flags and re-initializes it. All work goes
 * through the GameManager passed in, whose menu config and load manager carry the chosen screen
 * into the next scene.
 */
namespace SecureData
{
	[System.Serializable]
	public class FtueManager
	{
		GameManager m_gameManager;
		eFtuePhases m_currentStage;
		FtueDataHandler m_dataHandler;

		public FtueManager(GameManager a_gameManager)
		{
			m_gameManager = a_gameManager;
			m_dataHandler = new FtueDataHandler(a_gameManager);
			// The phase is read only once, here. After that, the field and the handler are kept in
			// step only through SaveCurrentStage.
			m_currentStage = m_dataHandler.CurrentStage;
		}

		~FtueManager()
		{

		}

		public void Initialize()
		{
			m_dataHandler.Initialize();
		}

		public eFtuePhases CurrentStage
		{
			get{ return m_currentStage;}
			// Saves before the completion check, so the new phase is stored even before
			// CompleteFtue runs its resets.
			set
			{
				m_currentStage = value;
				SaveCurrentStage();
				if(m_currentStage == eFtuePhases.FTUE_COMPLET)
				{
					CompleteFtue();
				}
			}
		}

		public FtueDataHandler FtuePrefData
		{
			get{ return m_dataHandler;}
		}

		/// <summary>
		/// Returns true only for FTUE_INGAME, where a tutorial fight is started. The other listed
		/// phases prepare or load menus and return false, and phases not listed do nothing.
		/// </summary>
		public bool CheckForFtueAction()
		{
			bool _actionStatus = false;
			switch(m_currentStage)
			{
				case eFtuePhases.FTUE_INGAME:
				{
					SetTutorialFight(true);
					_actionStatus = true;/*true means a game STARTED for FTUE IN-GAME*/
				}
				break;
				// The result and zombie store phases both open the lab menu through ShowStore.
				case eFtuePhases.FTUE_RESULT:
				case eFtuePhases.FTUE_ZOMBIE_STORE:
				{
					ShowStore();
				}break;
				case eFtuePhases.FTUE_ZOMBIE_UPGRADE:
				{
					ShowZombieUpGrade();
				}break;
				case eFtuePhases.FTUE_ZOMBIE_WEAPON:
				{
					ShowZombieWeapon();
				}break;
				case eFtuePhases.FTUE_ZOMBIE_ARMOR:
				{
					ShowZombieArmor();
				}break;
				case eFtuePhases.FTUE_FORCE_COMPLETE:
				{
					FoeceFtueComplete();
				}break;
				default:
				break;
			}
			return _actionStatus;
		}

		/// <summary>
		/// Builds the tutorial fight. It uses the first fight of the first mode and a level 15
		/// mauler_4 zombie with all three specials upgraded, then loads the fight scene.
		/// </summary>
		public void SetTutorialFight(bool _FirstTime = false)
		{
			//Set Chap:1 Fight:1 as current fight
			m_gameManager.CurrentGameMode.CurrentFight = m_gameManager.CurrentGameModeManager.ModeList[0].AllFights[0];

			// Set the Tutorial Zombie
			m_gameManager.PlayerProfile.ZombieConfigMgr.TemporaryZombieConfig = m_gameManager.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
			// The player's selected config was just copied to TemporaryZombieConfig, because
			// SelectedZombieConfig is overwritten below. The cast requires GetZombieByKey to
			// return a Zombie.
			Zombie tmpZombie = (Zombie)m_gameManager.WareHouse.ZombieMgr.GetZombieByKey("mauler_4");
			// Upgrade keys are the zombie key plus a fixed suffix, for example
			// mauler_4_HealthUpgrade_level_15.
			tmpZombie.SetUpgradeFromKey(tmpZombie.Key + "_HealthUpgrade_level_15");
			tmpZombie.SetUpgradeFromKey(tmpZombie.Key + "_DamageUpgrade_level_15");
			// Each special gets its Parent set before its upgrade key is applied. SpecialList must
			// hold at least three entries.
			tmpZombie.SpecialList[0].Parent = tmpZombie;
			tmpZombie.SpecialList[1].Parent = tmpZombie;
			tmpZombie.SpecialList[2].Parent = tmpZombie;
			tmpZombie.SpecialList[0].SetUpgradeFromKey(tmpZombie.Key + "_Special_moves_sp_1level_15");
			tmpZombie.SpecialList[1].SetUpgradeFromKey(tmpZombie.Key + "_Special_moves_sp_2level_15");
			tmpZombie.SpecialList[2].SetUpgradeFromKey(tmpZombie.Key + "_Special_moves_sp_3level_15");
			// The tutorial config replaces the player's selection. The earlier choice survives
			// only in TemporaryZombieConfig.
			PlayerZombieConfig tmpConfig = new PlayerZombieConfig(tmpZombie);
			m_gameManager.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig = tmpConfig;

			//Do not save any data here for proper 'fresh game' flow
			m_gameManager.SetCurrentGameModeManager(eGameMode.LEAGUE);
			//If fight type is not wrangler
			if(m_gameManager.CurrentGameMode.CurrentFight.FightType != eFightType.WRANGLER_FIGHT)
			{
				// Wrangler fights skip secondary objective setup.
				m_gameManager.InitializeSecondaryObjectivesForFight();
			}
			//Set Name for UFE AI
			m_gameManager.MoveMgr.PopulateMoveNameInfo(tmpConfig, true);
			// Move names are filled for both sides, with true for the player's config and false
			// for the opponent's.
			m_gameManager.MoveMgr.PopulateMoveNameInfo(m_gameManager.CurrentGameMode.CurrentFight.OppZombieConfig, false);

			//load arena and UFE related stuff
			m_gameManager.LoadManager.LoadSceneWithLoading(eScene.FIGHT_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
		}

		/// <summary>
		/// Callers update m_currentStage first; this only copies it into the handler.
		/// </summary>
		void SaveCurrentStage()
		{
			m_dataHandler.CurrentStage = m_currentStage;
		}

		void ShowStore()
		{
			m_gameManager.MenuConfigObj.StartStateForMenu = eMenuStates.LAB;
			m_gameManager.LoadManager.LoadSceneWithLoading(eScene.MENU_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
		}

		/// <summary>
		/// Points the lab at the stats screen without loading a scene. It falls back to the
		/// stalker_1 config when the player has none selected.
		/// </summary>
		public void ShowZombieUpGrade()
		{
			m_gameManager.MenuConfigObj.StartStateForMenu = eMenuStates.LAB;
			m_gameManager.MenuConfigObj.m_zombieLabState = LabZombieScreenController.eZombieLabStates.StatsScreen;
			if(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig == null)/*Get a Zombie if none set*/
			{
				GameManager.Instance.MenuConfigObj.m_selectedZombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey("stalker_1");
			}
			else
			{
				GameManager.Instance.MenuConfigObj.m_selectedZombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
			}
		}

		void ShowZombieWeapon()
		{
			string _weapKey = m_dataHandler.SelectedWeaponKey;
			m_gameManager.MenuConfigObj.StartStateForMenu = eMenuStates.LAB;
			m_gameManager.MenuConfigObj.SelectTabInStore = eStoreTab.Weapons;
			// Acts only while the weapon FTUE flag is set. Phase 0 loads the menu scene with the
			// Weapons tab preset; later phases only set the stats screen and the weapon found by
			// the saved key.
			if(m_gameManager.ISZombieWeaponFTUE)
			{
				if(m_dataHandler.ZombieWeaponPhase == 0)
				{
					m_gameManager.LoadManager.LoadSceneWithLoading(eScene.MENU_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
				}
				else
				{
					m_gameManager.MenuConfigObj.m_equipmentState = LabEquipmentController.eEquipmentStates.StatsScreen;
					m_gameManager.MenuConfigObj.m_selectedEquipment = m_gameManager.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(_weapKey);
				}
			}
		}

		void ShowZombieArmor()
		{
			string _armorKey = m_dataHandler.SelectedArmorKey;
			m_gameManager.MenuConfigObj.StartStateForMenu = eMenuStates.LAB;
			m_gameManager.MenuConfigObj.SelectTabInStore = eStoreTab.Armors;
			// Mirrors the weapon flow, but uses the Armors tab, the armor phase and the saved
			// armor key.
			if(m_gameManager.ISZombieArmorFTUE)
			{
				if(m_dataHandler.ZombieArmorPhase == 0)
				{
					m_gameManager.LoadManager.LoadSceneWithLoading(eScene.MENU_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
				}
				else
				{
					m_gameManager.MenuConfigObj.m_equipmentState = LabEquipmentController.eEquipmentStates.StatsScreen;
					m_gameManager.MenuConfigObj.m_selectedEquipment = m_gameManager.PlayerProfile.Inventory.ArmorMgr.GetArmorFromKey(_armorKey);
				}
			}
		}

		/// <summary>
		/// Unlocks stalker_1 and marks it purchased, selects its config, and saves all player data
		/// before completing the FTUE.
		/// </summary>
		void FoeceFtueComplete()
		{
			PlayerProfile tmpProfile = m_gameManager.PlayerProfile;
			Zombie tmpZombie = (Zombie)tmpProfile.Inventory.ZombieMgr.GetZombieByKey("stalker_1");
			tmpZombie.IsLocked = false;
			tmpZombie.IsPurchased = true;

			tmpProfile.ZombieConfigMgr.SelectedZombieConfig = tmpProfile.ZombieConfigMgr.GetZombieConfigByKey(tmpZombie.Key);
			tmpProfile.SaveAllPlayerData();
			CompleteFtue();
		}

		void CompleteFtue()
		{
			// Writes the field rather than the property, so the property's completion check does
			// not call back into this method.
			m_currentStage = eFtuePhases.FTUE_COMPLET;
			SaveCurrentStage();
			m_dataHandler.SetGetIngameFtue = false;
			m_dataHandler.SetGetResultFtue = false;
			m_dataHandler.SetGetZombieStoreState = false;
			m_dataHandler.SetGetZombieStoreFtueState = ZombieStoreFtueState.NONE;
			// Runs after the flags are cleared, so the handler re-initializes from the reset
			// values.
			m_dataHandler.Initialize();
		}
	}
}
