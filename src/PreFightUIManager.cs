using I2.Loc;
using RG.POPUP;
using SecureData;

/// <summary>
/// The pre-fight screen's logic: the two fighters' stats the screen shows, and where its buttons
/// lead (the fight, the lab, an upgrade, a try-out). Fight needs the fight's energy filled; with
/// less it opens the insufficient-energy popup.
/// </summary>
public class PreFightUIManager
{
	#region Variables
	private PreFightStateController m_controller;

	private InsufficientEnergyPopup m_energyPopup;
	#endregion

	public PreFightUIManager(PreFightStateController a_controller)
	{
		m_controller = a_controller;
	}

	#region Properties
	/// <summary>The fight the screen is for.</summary>
	public FightModeBase CurrentFight
	{
		get { return GameManager.Instance.CurrentFightMode; }
	}

	/// <summary>The player's selected zombie with its gear.</summary>
	public PlayerZombieConfig PlayerCurrentZombieConfig
	{
		get { return GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig; }
	}

	public Zombie PlayerZombie
	{
		get { return PlayerCurrentZombieConfig.MyZombie; }
	}

	/// <summary>The fight's opponent with its gear.</summary>
	public AbstractZombieConfig OpponentZombieConfig
	{
		get { return CurrentFight.OppZombieConfig; }
	}

	public Equipment PlayerArmor
	{
		get { return PlayerCurrentZombieConfig.MyArmor; }
	}

	public Equipment PlayerWeapon
	{
		get { return PlayerCurrentZombieConfig.MyWeapon; }
	}

	public Equipment OppenentArmor
	{
		get { return OpponentZombieConfig.MyArmor; }
	}

	public Equipment OpponentWeapon
	{
		get { return OpponentZombieConfig.MyWeapon; }
	}

	public int CurrentLevelHealthUpgradeValuePlayer
	{
		get { return PlayerZombie.Health; }
	}

	public int MaxHealthUpgradeValuePlayer
	{
		get { return PlayerZombie.MaxHealthUpgradeValue; }
	}

	public int CurrentLevelDamageUpgradeValuePlayer
	{
		get { return PlayerZombie.Damage; }
	}

	public int MaxDamageUpgradeValuePlayer
	{
		get { return PlayerZombie.MaxDamageUpgradeValue; }
	}

	/// <summary>The reached boosts of the player's specials together.</summary>
	public double CurrentSPForPl
	{
		get { return PlayerZombie.GetCurrentValueForAllSP(); }
	}

	public double MaxSPForPl
	{
		get { return PlayerZombie.GetMaxValueForAllSpecials(); }
	}

	public int CurrentLevelHealthUpgradeValueOpp
	{
		get { return OpponentZombieConfig.MyZombie.Health; }
	}

	public int MaxHealthUpgradeValueOpp
	{
		get { return OpponentZombieConfig.MyZombie.MaxHealthUpgradeValue; }
	}

	public int CurrentLevelDamageUpgradeValueOpp
	{
		get { return OpponentZombieConfig.MyZombie.Damage; }
	}

	public int MaxDamageUpgradeValueOpp
	{
		get { return OpponentZombieConfig.MyZombie.MaxDamageUpgradeValue; }
	}

	public double CurrentSPForOpp
	{
		get { return OpponentZombieConfig.MyZombie.GetCurrentValueForAllSP(); }
	}

	public double MaxSPForOpp
	{
		get { return OpponentZombieConfig.MyZombie.GetMaxValueForAllSpecials(); }
	}

	/// <summary>The player's filled energy (brain power) slots.</summary>
	public int TotalFilledSlotsPlayer
	{
		get { return GameManager.Instance.PlayerProfile.BrainPowerFilledSlots; }
	}

	/// <summary>The energy slots of the player's brain-power level.</summary>
	public int TotalPurchasedBattleSlotsPlayer
	{
		get { return GameManager.Instance.PlayerProfile.CurrentLevelTotalSlots; }
	}

	private MainMenuUIController MenuUIController
	{
		get { return (MainMenuUIController)m_controller.StateBase.MenuController; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Takes off, and saves so, the selected zombie's armour or weapon that has no durability left.
	/// </summary>
	public void UnequipEquipmentOnZeroDurability()
	{
		PlayerZombieConfig l_config = PlayerCurrentZombieConfig;
		if (l_config.MyArmor != null && l_config.MyArmor.BattleSlots <= 0)
		{
			l_config.UnEquipArmor();
			l_config.SaveEquippedArmor();
		}
		if (l_config.MyWeapon != null && l_config.MyWeapon.BattleSlots <= 0)
		{
			l_config.UnEquipWeapon();
			l_config.SaveEquippedWeapon();
		}
	}

	/// <summary>
	/// In a knuckles-only fight the held weapon is taken off, and the screen's gear icons follow.
	/// </summary>
	public void CheckAndSetEquipment(PreFightConditionsManager.PreFightResult a_result)
	{
		if (a_result.KnucklesOnlyRes == false)
		{
			new PreFightConditionsManager().HandlePreFightConditions(a_result);
			m_controller.ScreenController.SetEquipmentIconInknucklesOnlyAfterUnequiping();
		}
	}

	/// <summary>
	/// Starts the fight when the player has the energy it costs; otherwise offers energy in the
	/// insufficient-energy popup.
	/// </summary>
	public void FightClicked()
	{
		if (CurrentFight.ZombieBattleUse > TotalFilledSlotsPlayer)
		{
			m_energyPopup = (InsufficientEnergyPopup)MenuUIController.PopupManager.CreatePop(StringIdentifier.POPUP_INSUFFICIENT_ENERGY, ePopupType.BYGAME, true);
			m_energyPopup.InitialisePopup(PlayerZombie, OnEnergyBuy, OnEnergyRecharge, OnEnergyFreeRefill, OnEnergyPopupClosed);
			return;
		}
		StartFight();
	}

	/// <summary>
	/// The try-out zombie is selected (see PrefightScreenController.TryOutClicked): the fight starts
	/// with it.
	/// </summary>
	public void TryOutClicked()
	{
		StartFight();
	}

	/// <summary>
	/// Opens the lab on what MenuConfig asks for.
	/// </summary>
	public void StoreClicked()
	{
		MenuUIController.StateMachine.ChangeState(eMenuStates.LAB);
	}

	/// <summary>
	/// Opens the lab on the selected zombie's stats, to upgrade it.
	/// </summary>
	public void UpgradeClicked()
	{
		MenuConfig l_menuConfig = GameManager.Instance.MenuConfigObj;
		l_menuConfig.ResetStoreEntryConditions();
		l_menuConfig.m_purchaseDisplay = eStorePurchaseStatus.OWNED_ITEMS;
		l_menuConfig.SelectTabInStore = eStoreTab.Zombies;
		l_menuConfig.m_zombieLabState = LabZombieScreenController.eZombieLabStates.StatsScreen;
		l_menuConfig.m_selectedZombieConfig = PlayerCurrentZombieConfig;
		StoreClicked();
	}
	#endregion

	#region Private methods
	/// <summary>
	/// Keeps both fighters' move names for the fight and asks for the fight scene, as the tutorial
	/// fight does.
	/// </summary>
	private void StartFight()
	{
		GameManager l_gameMgr = GameManager.Instance;
		l_gameMgr.MoveMgr.PopulateMoveNameInfo(PlayerCurrentZombieConfig, true);
		l_gameMgr.MoveMgr.PopulateMoveNameInfo(OpponentZombieConfig, false);
		l_gameMgr.LoadManager.LoadSceneWithLoading(eScene.FIGHT_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
	}

	/// <summary>
	/// Buy: the lab, on the zombie whose brain power can be upgraded.
	/// </summary>
	private void OnEnergyBuy()
	{
		m_energyPopup.Close();
		UpgradeClicked();
	}

	/// <summary>
	/// Recharge: the energy is filled for its refill cost, as on the top bar; without the coins
	/// the insufficient-currency popup takes the popup's place.
	/// </summary>
	private void OnEnergyRecharge()
	{
		PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
		CurrencyHolder l_cost = l_profile.CurrentBrainPower.RefilTimerCost;
		// Gold only for a gold cost above zero, as the top bar picks it.
		eCurrencyType l_currencyType = l_cost.GoldCoins > 0 ? eCurrencyType.CURRENCY_GOLD_COINS : eCurrencyType.CURRENCY_SILVER_COINS;
		if (l_profile.Currency.ExecutePurchase(l_currencyType, l_cost))
		{
			AnalyticsEventHandler.RefillZombieEnergy(PlayerZombie, l_currencyType, l_cost, l_profile.BrainPowerFilledSlots);
			l_profile.AddBattleUseSlots(l_profile.CurrentLevelTotalSlots);
		}
		else
		{
			m_energyPopup.Close();
			MenuUIController.TopBarController.CreateInsufficientCoinsPopup(l_currencyType);
		}
		MenuUIController.UpdateTopBar();
	}

	/// <summary>
	/// Free refill: a rewarded ad when online, else the no-connection warning.
	/// </summary>
	private void OnEnergyFreeRefill()
	{
		if (Utility.CheckInternetConnection())
		{
			FuseBoxxManager.Instance.OnShowAdd("YOUR_AD_ZONE_ID", true);
		}
		else
		{
			PopUpMessageOneBtn l_popup = (PopUpMessageOneBtn)MenuUIController.PopupManager.CreatePop("PopUpMessageOneBtn", ePopupType.BYUSER, true);
			l_popup.SetTitle = ScriptLocalization.Get("KEY_WARNING");
			l_popup.SetMessage = ScriptLocalization.Get("KEY_INTERNET_MSG");
		}
	}

	/// <summary>
	/// The screen's energy meter shows the energy the popup left.
	/// </summary>
	private void OnEnergyPopupClosed()
	{
		m_energyPopup = null;
		m_controller.ScreenController.StopAnimation();
	}
	#endregion
}
