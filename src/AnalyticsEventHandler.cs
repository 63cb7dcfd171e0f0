using RGPlugins;
using SecureData;

/// <summary>
/// The game's analytics events. Each method names its event and sends it with a short value
/// built from its arguments, fields joined by '|', through the analytics plug-in.
/// </summary>
public static class AnalyticsEventHandler
{
	#region Launch

	/// <summary>
	/// The very first launch on the device.
	/// </summary>
	public static void GameFirstLaunch()
	{
		Send("Game_First_Launch");
	}

	/// <summary>
	/// Every launch.
	/// </summary>
	public static void GameLaunch()
	{
		Send("Game_Launch");
	}

	#endregion

	#region Menus

	/// <summary>
	/// The back button, with the screen it was pressed on.
	/// </summary>
	public static void BackButtonPress(string a_screen)
	{
		Send("Back_Button_Press", a_screen);
	}

	/// <summary>
	/// A button of the main menu, with the screen it was pressed on.
	/// </summary>
	public static void MainMenu(eMenuStates a_state, string a_button)
	{
		Send("Main_Menu", a_state.ToString(), a_button);
	}

	/// <summary>
	/// A button of the home screen.
	/// </summary>
	public static void Home(eMenuStates a_state, string a_button)
	{
		Send("Home", a_state.ToString(), a_button);
	}

	/// <summary>
	/// The name a screen is reported under as the source of the next event.
	/// </summary>
	public static string GetNextScreenKey(eMenuStates a_state)
	{
		return a_state.ToString();
	}

	/// <summary>
	/// The screen a popup or store visit was opened from.
	/// </summary>
	public static void SourceScreenName(string a_screen, string a_target)
	{
		Send("Source_Screen", a_screen, a_target);
	}

	/// <summary>
	/// The serum (sunshine) meter was tapped.
	/// </summary>
	public static void Serum_Clicked()
	{
		Send("Serum_Clicked");
	}

	/// <summary>
	/// The player profile was opened, with the sunshine collected.
	/// </summary>
	public static void PlayerProfileClicked(string a_sunshine)
	{
		Send("Player_Profile", a_sunshine);
	}

	/// <summary>
	/// A tab of the IAP store.
	/// </summary>
	public static void Store_Tap(string a_tab)
	{
		Send("Store_Tap", a_tab);
	}

	/// <summary>
	/// A tab of the lab (virtual item shop).
	/// </summary>
	public static void VirtualItemShop(string a_tab)
	{
		Send("VI_Shop", a_tab);
	}

	/// <summary>
	/// A class tab in the lab's zombie section.
	/// </summary>
	public static void VIShop_Zombie_SubTap(string a_class)
	{
		Send("VI_Shop_Zombie", a_class);
	}

	/// <summary>
	/// A class tab in the lab's armor section.
	/// </summary>
	public static void VIShop_Armor_SubTap(string a_class)
	{
		Send("VI_Shop_Armor", a_class);
	}

	/// <summary>
	/// A class tab in the lab's weapon section.
	/// </summary>
	public static void VIShop_Weapons_SubTap(string a_class)
	{
		Send("VI_Shop_Weapons", a_class);
	}

	/// <summary>
	/// The OK of Jubal Haas's league message.
	/// </summary>
	public static void JubalHass_Ok()
	{
		Send("JubalHaas_Ok");
	}

	/// <summary>
	/// The suggestion popup was accepted (true) or dismissed (false).
	/// </summary>
	public static void SuggestionSystemEvent(bool a_accepted)
	{
		Send("Suggestion_System", a_accepted ? "Accepted" : "Dismissed");
	}

	#endregion

	#region Lab

	/// <summary>
	/// An armor bought, with its cost in the currency paid.
	/// </summary>
	public static void BuyArmor(Equipment a_armor, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Buy_Armor", a_armor.Key, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A weapon bought, with its cost in the currency paid.
	/// </summary>
	public static void BuyWeapon(Equipment a_weapon, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Buy_Weapon", a_weapon.Key, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A zombie's melee pack bought.
	/// </summary>
	public static void BuyMelee(Zombie a_zombie, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Buy_Melee", a_zombie.Key, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A zombie bought.
	/// </summary>
	public static void BuyZombie(Zombie a_zombie, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Buy_Zombie", a_zombie.Key, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// An energy slot bought for a zombie.
	/// </summary>
	public static void BuyZombieEnergy(Zombie a_zombie, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Buy_Zombie_Energy", a_zombie.Key, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A weapon equipped.
	/// </summary>
	public static void EquipWeapon(Equipment a_weapon)
	{
		Send("Equip_Weapon", a_weapon.Key);
	}

	/// <summary>
	/// A zombie equipped.
	/// </summary>
	public static void EquipZombie(string a_zombieKey)
	{
		Send("Equip_Zombie", a_zombieKey);
	}

	/// <summary>
	/// An armor upgrade bought.
	/// </summary>
	public static void UpgradeArmor(UpgradeBase a_upgrade, Equipment a_armor, eCurrencyType a_currency)
	{
		Send("Upgrade_Armor", a_armor.Key, a_upgrade.LevelIdentifier, Cost(a_currency, a_upgrade.Cost));
	}

	/// <summary>
	/// A weapon upgrade bought.
	/// </summary>
	public static void UpgradeWeapon(UpgradeBase a_upgrade, Equipment a_weapon, eCurrencyType a_currency)
	{
		Send("Upgrade_Weapon", a_weapon.Key, a_upgrade.LevelIdentifier, Cost(a_currency, a_upgrade.Cost));
	}

	/// <summary>
	/// A zombie upgrade bought.
	/// </summary>
	public static void UpgradeZombie(UpgradeBase a_upgrade, AbstractZombieConfig a_config, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Upgrade_Zombie", a_config.MyZombie.Key, a_upgrade.LevelIdentifier, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// An armor's energy slots refilled.
	/// </summary>
	public static void RefillArmorEnergySlot(string a_armorKey, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Refill_Armor_Energy", a_armorKey, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A weapon's energy slots refilled.
	/// </summary>
	public static void RefillWeaponEnergySlot(string a_weaponKey, eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		Send("Refill_Weapon_Energy", a_weaponKey, Cost(a_currency, a_cost));
	}

	/// <summary>
	/// A zombie's energy refilled, with the slots filled before the refill.
	/// </summary>
	public static void RefillZombieEnergy(Zombie a_zombie, eCurrencyType a_currency, CurrencyHolder a_cost, int a_filledSlots)
	{
		Send("Refill_Zombie_Energy", a_zombie.Key, Cost(a_currency, a_cost), a_filledSlots.ToString());
	}

	/// <summary>
	/// The upgrade button of the prefight screen, with the league, fight, zombie and boosts.
	/// </summary>
	public static void Prefight_Upgrade_Tap(LeagueMode a_league, FightModeBase a_fight, AbstractZombieConfig a_config, string a_boostsUsed)
	{
		Send("Prefight_Upgrade_Tap", a_league.Key, a_fight.Key, a_config.MyZombie.Key, a_boostsUsed);
	}

	#endregion

	#region Store

	/// <summary>
	/// A limited-time deal bought, with its price.
	/// </summary>
	public static void OneTimeDeal(string a_productID, eCurrencyType a_currency, int a_price)
	{
		Send("One_Time_Deal", a_productID, a_currency.ToString() + ":" + a_price);
	}

	/// <summary>
	/// One item granted by an IAP pack.
	/// </summary>
	public static void InAppStorePacks(UFZStroeProduct a_product, ItemBase a_item, bool a_isSpecialPurchase)
	{
		Send(a_isSpecialPurchase ? "IAP_Special_Pack" : "IAP_Pack", a_product.productID, a_item.ItemKey, a_item.ItemQuantity.ToString());
	}

	/// <summary>
	/// A mystery draw, with its price.
	/// </summary>
	public static void MysterySpin(string a_drawType, CurrencyHolder a_price)
	{
		Send("Mystery_Spin", a_drawType, a_price.GoldCoins + "G", a_price.SilverCoins + "S");
	}

	/// <summary>
	/// A promo-code reward claimed, with the code.
	/// </summary>
	public static void Redeem_ClaimReward(ItemBase a_item, string a_code)
	{
		Send("Redeem_Claim", a_code, a_item.ItemKey, a_item.ItemQuantity.ToString());
	}

	/// <summary>
	/// The player's balance in a currency, for the events that report it.
	/// </summary>
	public static int GetCurrencyBalance(eCurrencyType a_currency)
	{
		CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
		return a_currency == eCurrencyType.CURRENCY_GOLD_COINS ? l_currency.GoldCoins : l_currency.SilverCoins;
	}

	#endregion

	#region FTUE

	/// <summary>
	/// A single-step tutorial event.
	/// </summary>
	public static void FtueSingle(string a_step)
	{
		Send("Ftue", a_step);
	}

	/// <summary>
	/// A tutorial event with a choice.
	/// </summary>
	public static void FtueDual(string a_step, string a_choice)
	{
		Send("Ftue", a_step, a_choice);
	}

	/// <summary>
	/// A tutorial move lesson, with the move done.
	/// </summary>
	public static void FtueTripple(string a_step, string a_param, string a_move)
	{
		Send("Ftue", a_step, a_param, a_move);
	}

	/// <summary>
	/// Lucrezia's dialog was tapped.
	/// </summary>
	public static void Ftue_Lucrezia_Tap(string a_button)
	{
		Send("Ftue_Lucrezia_Tap", a_button);
	}

	/// <summary>
	/// The block lesson was done.
	/// </summary>
	public static void FtueBlock()
	{
		Send("Ftue", "Block");
	}

	/// <summary>
	/// The player chose to learn the moves.
	/// </summary>
	public static void FtueLearn()
	{
		Send("Ftue", "Learn");
	}

	/// <summary>
	/// The player skipped the tutorial fight.
	/// </summary>
	public static void FtueSkip()
	{
		Send("Ftue", "Skip");
	}

	#endregion

	#region Gacha
	/// <summary>
	/// A gacha prize given to the player.
	/// </summary>
	public static void MysteryItemCollect(GachaItemBase a_item)
	{
		Send("Mystery_Item_Collect", a_item.eGachaItemCat.ToString(), a_item.GachaItemID, a_item.QuantitativeValue.ToString());
	}

	/// <summary>
	/// A gacha prize the player had already, sold for its price.
	/// </summary>
	public static void MysteryDrawDuplicateItemSell(GachaItemBase a_item)
	{
		Send("Mystery_Duplicate_Sell", a_item.eGachaItemCat.ToString(), a_item.GachaItemID, a_item.SellPriceType + ":" + a_item.SellPrice);
	}
	#endregion

	/// <summary>
	/// "currency:amount" for the amount of the cost in the currency paid.
	/// </summary>
	private static string Cost(eCurrencyType a_currency, CurrencyHolder a_cost)
	{
		int l_amount = a_currency == eCurrencyType.CURRENCY_GOLD_COINS ? a_cost.GoldCoins : a_cost.SilverCoins;
		return a_currency.ToString() + ":" + l_amount;
	}

	private static void Send(string a_eventName, params string[] a_values)
	{
		PluginsManager.SendAnalyticsEvent(a_eventName, string.Join("|", a_values));
	}
}
