/*
 * Backs the lab store screens (zombies, weapons, armor) by reading and changing the player profile
 * through GameManager.Instance, while the LabManagerController handles display, sounds, popups and
 * menu state. The UI first stores its current choice in SelectedTab, SelectedEquipment or
 * SelectedZombieConfigOnScreen, and the getters and buy, upgrade, equip and recharge methods then
 * act on that choice. Every paid action works the same way: pick a CurrencyHolder price, call
 * Currency.ExecutePurchase, and on success change the item, refresh the controller's top bar and
 * send an analytics event. On failure, CreateInsufficientCoinsPopup remembers the currency so that
 * the popup's store button opens the matching in-app purchase tab. The two listing builders return
 * dictionaries ordered equipped first, then owned, then unowned items on sale, filtered by the
 * menu config's purchase display mode.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;
using RG.POPUP;

/// <summary>
/// The class keeps no game data beyond the three selections and the controller. Each getter goes
/// through GameManager.Instance on every call, so it always reads the live profile rather than a
/// cached copy.
/// </summary>
public class LabManager : SecureData.UIManagerbase
{
    /// <summary>
    /// Tells GetEquipmentForClassInEquippedOwnedNonPurchasedOrder which collection to read. It
    /// starts as Zombies (see the field default), and on that tab the method returns null.
    /// </summary>
    public eStoreTab SelectedTab
    {
        get { return m_selectedTab; }
        set { m_selectedTab = value; }
    }

    #region Public Methods

    /// <summary>
    /// The controller is stored without a null check. Every purchase, popup, sound and top bar path
    /// later uses m_uiController, so a null controller fails there and not here.
    /// </summary>
    public LabManager(LabManagerController a_controller)
    {
        m_uiController = a_controller;
    }

    public SecureData.CurrencyHolder PlayerCurrency
    {
        get { return GameMgr.PlayerProfile.Currency; }
    }

    /// <summary>
    /// Joins current XP and the XP step with a slash, so XP 40 with a step of 100 gives "40/100".
    /// </summary>
    public string PlayerXPProgress
    {
        get
        {
            return (GameMgr.PlayerProfile.XpInfo.XP +
                   "/" + GameMgr.PlayerProfile.XpInfo.XPStep);
        }
    }

    public int PlayerWranglerLvl
    {
        get { return GameMgr.PlayerProfile.WranglerInfo.WranglerLevel; }
    }

    private SecureData.GameManager GameMgr
    {
        get { return SecureData.GameManager.Instance; }
    }

    #endregion Public Methods

    #region ZombieStore

    public Dictionary<string, AbstractZombieConfig> AllZombieConfigList
    {
        get
        {
            return GameMgr.PlayerProfile.ZombieConfigMgr.ZombieConfigCollection;
        }
    }

    public AbstractZombieConfig PlayerEquippedZombieConfig
    {
        get { return GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig; }
    }

    public ZombieConfigManager TryOutPlayerZombie
    {
        get
        {
            return SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr;
        }
    }

    /// <summary>
    /// Must be set before any zombie upgrade getter below or before BuyZombie, EquipZombie,
    /// UpdateZombieHealth, UpdateZombieDamage or the brain power methods run. Each of them reads
    /// m_selectedZombieConfig without a null check, and the brain power methods use it to report
    /// analytics.
    /// </summary>
    public AbstractZombieConfig SelectedZombieConfigOnScreen
    {
        get { return m_selectedZombieConfig; }
        set { m_selectedZombieConfig = value; }
    }

    public int MaxBattleSlotsZombie
    {
        get
        {
            return SecureData.GameManager.Instance.PlayerProfile.MaxBattleSlots;
        }
    }

    public int TotalPurchaseBattleSlotsZombie
    {
        get
        {
            return SecureData.GameManager.Instance.PlayerProfile.CurrentLevelTotalSlots;
        }
    }

    public int TotalFilledBattleSlotsZombie
    {
        get
        {
            return SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots;
        }
        set
        {
            SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots = value;
        }
    }

    /// <summary>
    /// Purchased slots minus filled slots: 5 purchased with 3 filled gives 2 empty. Nothing clamps
    /// the result, so it goes negative if filled exceeds purchased.
    /// </summary>
    public int TotalBattleUseEmptyForZombie
    {
        get { return TotalPurchaseBattleSlotsZombie - TotalFilledBattleSlotsZombie; }
    }

    /// <summary>
    /// This getter and the ones below it return values for the zombie on screen, not for the
    /// equipped zombie.
    /// </summary>
    public SecureData.UpgradeBase NextHealthUpgradeZombies
    {
        get { return m_selectedZombieConfig.MyZombie.NextHealthUpgrade; }
    }

    public SecureData.UpgradeBase NextDamageUpgradeZombies
    {
        get { return m_selectedZombieConfig.MyZombie.NextDamageUpgrade; }
    }

    public int MaxDamageAllZombies
    {
        get { return GameMgr.PlayerProfile.Inventory.ZombieMgr.GetMaxDamageValueForZombies(); }
    }

    public int MaxDamageUpgradeValue
    {
        get { return m_selectedZombieConfig.MyZombie.MaxDamageUpgradeValue; }
    }

    public int CurrentLevelDamageUpgradeValue
    {
        get { return m_selectedZombieConfig.MyZombie.Damage; }
    }

    public int NextLevelDamageUpgradeValue
    {
        get { return m_selectedZombieConfig.MyZombie.NextDamageUpgradeValue; }
    }

    #endregion ZombieStore

    #region EquipmentShop

    public Dictionary<string, EquipmentBase> WeaponList
    {
        get { return GameMgr.PlayerProfile.Inventory.WeaponMgr.WeaponCollection; }
    }

    public Dictionary<string, EquipmentBase> ArmorList
    {
        get { return GameMgr.PlayerProfile.Inventory.ArmorMgr.ArmorCollection; }
    }

    /// <summary>
    /// Must be set before the equipment getters below and before BuyEquipmentUpgrade,
    /// DeliverEquipmentUpgrade and EquipEquipment. Of the methods that use it, only BuyEquipment
    /// checks it for null.
    /// </summary>
    public Equipment SelectedEquipment
    {
        get { return m_selectedEquipment; }
        set { m_selectedEquipment = value; }
    }

    public SecureData.UpgradeBase CurrentUpgradeEquipment
    {
        get { return m_selectedEquipment.CurrentUpgrade; }
    }

    public SecureData.BattleUseBase CurrentBattleUseEquipment
    {
        get { return m_selectedEquipment.CurrentBattleUse; }
    }

    public bool IsEquipmentPurchased
    {
        get { return m_selectedEquipment.IsPurchased; }
    }

    public bool IsEquipmentLocked
    {
        get { return m_selectedEquipment.IsLocked; }
    }

    public int MaxBattleSlotsEquipment
    {
        get { return m_selectedEquipment.MaxBattleSlots; }
    }

    public int TotalUnlockBattleSlotsEquipment
    {
        get { return m_selectedEquipment.CurrentLevelTotalSlots; }
    }

    public int NextLevelTotalSlotsEquipment
    {
        get { return m_selectedEquipment.NextLevelTotalSlots; }
    }

    public int TotalFilledBattleSlotsEquipment
    {
        get { return m_selectedEquipment.BattleSlots; }
        set { m_selectedEquipment.BattleSlots = value; }
    }

    public SecureData.BattleUseBase NextLevelEquipmentBattleUse
    {
        // Asks the equipment for the battle use level that comes after its current key, which the
        // UI shows as the next refill tier.
        get { return m_selectedEquipment.GetNextBattleUse(m_selectedEquipment.CurrentBattleUseKey); }
    }

    public int TotalEmptyBattleSlotsEquipment
    {
        get { return m_selectedEquipment.TotalEmptyBattleSlots; }
    }

    public int MaxEquipmentUpgradeValue
    {
        get { return m_selectedEquipment.MaxUpgradeValue; }
    }

    public int CurrentLevelEquipmentUpgradeValue
    {
        get { return m_selectedEquipment.TotalValue; }
    }

    public int NextLevelEquipmentUpgradeValue
    {
        get { return m_selectedEquipment.NextUpgradeValue; }
    }

    public SecureData.UpgradeBase NextLevelEquipmentUpgrade
    {
        get { return m_selectedEquipment.NextUpgrade; }
    }

    #endregion EquipmentShop

    #region Common Methods

    ~LabManager()
    {
    }

    /// <summary>
    /// An upgrade is unlocked when its wrangler level requirement is at or below the player's
    /// level. With a requirement of 5, a level 5 player gets true and a level 4 player gets false.
    /// </summary>
    public bool CheckForUpgradeUnlock(SecureData.UpgradeBase a_upgrade)
    {
        if (a_upgrade.WranglerLevelReq <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the same rule as CheckForUpgradeUnlock, applied to battle use tiers.
    /// </summary>
    public bool CheckForBattleUseUnlock(SecureData.BattleUseBase a_battleUse)
    {
        if (a_battleUse.WranglerLevelReq <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks the key up on the given tab. When the lookup yields null, the item counts as not
    /// locked. The key passed by ref is only read.
    /// </summary>
    public bool EquipmentLocked(ref string a_weaponArmorKey, eStoreTab a_labItemId)
    {
        Equipment item = GetEquipment(a_weaponArmorKey, a_labItemId);

        if (item != null)
        {
            return item.IsLocked;
        }

        return false;
    }

    /// <summary>
    /// Any tab other than Weapons, Zombies included, gets the armor texture path.
    /// </summary>
    public string GetSelectedEquipmentTexture(Equipment a_equipment, eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Weapons)
        {
            return StringIdentifier.GetWeaponTexturePath(a_equipment);
        }
        else
        {
            return StringIdentifier.GetArmorTexturePath(a_equipment);
        }
    }

    /// <summary>
    /// Same split as the texture lookup: only Weapons goes to the weapon manager, and every other
    /// tab value goes to the armor manager.
    /// </summary>
    public Equipment GetEquipment(string a_key, eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Weapons)
        {
            return GameMgr.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(a_key);
        }
        else
        {
            return GameMgr.PlayerProfile.Inventory.ArmorMgr.GetArmorFromKey(a_key);
        }
    }

    /// <summary>
    /// Returns true while the equipment has at least one battle slot left, so the caller can go
    /// ahead. At zero or below it shows the durability alert for the tab and returns false.
    /// </summary>
    public bool CheckForEquipmentDurabilityPopup(Equipment a_equipment, eStoreTab a_tab)
    {
        if (a_equipment.BattleSlots > 0)
        {
            return true;
        }

        CreateEquipmentDurabilityAlert(a_tab);
        return false;
    }

    /// <summary>
    /// A weapon matches when its ZombieType equals the equipped zombie's type, so it fits every
    /// zombie of that class. Armor must name the equipped zombie's exact key. The key must resolve
    /// to equipment, because the result is read without a null check.
    /// </summary>
    public bool IsSelectedEquipmentCompatibilityWithEquippedZombie(string a_equipmentKey, eStoreTab a_tab)
    {
        Equipment equipment = GetEquipment(a_equipmentKey, a_tab);
        if (a_tab == eStoreTab.Weapons)
        {
            if (equipment.ZombieType == PlayerEquippedZombieConfig.MyZombie.Type)
            {
                return true;
            }

            return false;
        }
        else
        {
            if (equipment.ZombieKey == PlayerEquippedZombieConfig.MyZombie.Key)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Returns the key of the weapon or armor worn by the player's equipped zombie, or null when
    /// that slot is empty. Any tab other than Weapons reads the armor slot.
    /// </summary>
    public string GetEquippedZombiesSelectedEquippment(eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Weapons)
        {
            if (PlayerEquippedZombieConfig.MyWeapon == null)
            {
                return null;
            }
            return PlayerEquippedZombieConfig.MyWeapon.Key;
        }

        if (PlayerEquippedZombieConfig.MyArmor == null)
        {
            return null;
        }

        return PlayerEquippedZombieConfig.MyArmor.Key;
    }

    /// <summary>
    /// Builds a display list for one zombie class on the current tab: first the item the equipped
    /// zombie wears, then other owned items, then unowned items on sale. RAWCONTENT shows only
    /// owned items, ITEMS_TO_PURCHASE only unowned items on sale, and ALL shows both. Items of
    /// another class and unowned items not on sale are left out. The order comes from enumerating
    /// the returned Dictionary, which follows insertion here because nothing is removed.
    /// </summary>
    public Dictionary<string, EquipmentBase> GetEquipmentForClassInEquippedOwnedNonPurchasedOrder(SecureData.eZombieType a_type)
    {
        var equipmentDisplayType = SecureData.GameManager.Instance.MenuConfigObj.m_purchaseDisplay;
        var notPurchaseEquipmentList = new Dictionary<string, EquipmentBase>();
        var purchaseEquipmentList = new Dictionary<string, EquipmentBase>();

        Dictionary<string, EquipmentBase> availableEquipment = null;

        // Only the Armors and Weapons tabs pick a collection. On the Zombies tab
        // availableEquipment stays null and the method returns null at the end.
        if(m_selectedTab == eStoreTab.Armors)
        {
            availableEquipment = ArmorList;
            if (GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type == a_type)
            {
                if(equipmentDisplayType == eStorePurchaseStatus.RAWCONTENT
                    || equipmentDisplayType == eStorePurchaseStatus.ALL)
                {
                    if(GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyArmor != null)
                    {
                        string currentArmor = GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyArmor.Key;
                        // The worn item goes in before the loop, so the loop's ContainsKey check
                        // skips it. Without that check, Dictionary.Add would throw on the
                        // duplicate key.
                        purchaseEquipmentList.Add(currentArmor, (EquipmentBase)GetEquipment(currentArmor, m_selectedTab));
                    }
                }
            }
        }
        else if (m_selectedTab == eStoreTab.Weapons)
        {
            availableEquipment = WeaponList;
            if (GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type == a_type)
            {
                if(equipmentDisplayType == eStorePurchaseStatus.RAWCONTENT
                    || equipmentDisplayType == eStorePurchaseStatus.ALL)
                {
                    if(GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon != null)
                    {
                        string currentWeapon = GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon.Key;
                        purchaseEquipmentList.Add(currentWeapon, (EquipmentBase)GetEquipment(currentWeapon, m_selectedTab));
                    }
                }
            }
        }

        if ( availableEquipment != null )
        {
            foreach (KeyValuePair<string, EquipmentBase> pair in availableEquipment)
            {
				// Each entry must really be an Equipment instance, or this cast throws
				// InvalidCastException.
				Equipment equip = (Equipment)(object)pair.Value;
                if ( equip.ZombieType == a_type )
                {
                    if (purchaseEquipmentList.ContainsKey(pair.Key))
                    {
                        continue;
                    }

					// An owned item is added here only when owned items are shown. In
					// ITEMS_TO_PURCHASE mode it falls through, and the next test leaves it out
					// because it is owned.
					if (equip.IsPurchased)
                    {
                        if(equipmentDisplayType == eStorePurchaseStatus.RAWCONTENT
                            || equipmentDisplayType == eStorePurchaseStatus.ALL)
                        {
                            purchaseEquipmentList.Add(pair.Key, pair.Value);
                            continue;
                        }
                    }

					if (!equip.IsPurchased 
						&& equip.IsOnSale)
                    {
                        if(equipmentDisplayType == eStorePurchaseStatus.ITEMS_TO_PURCHASE
                            || equipmentDisplayType == eStorePurchaseStatus.ALL)
                        {
                            notPurchaseEquipmentList.Add(pair.Key, pair.Value);
                        }
                    }
                }
            }

            // Unowned items are appended last. Equipped A, owned B and on-sale C come back as A,
            // B, C.
            foreach (KeyValuePair<string, EquipmentBase> pair in notPurchaseEquipmentList)
            {
                purchaseEquipmentList.Add(pair.Key, pair.Value);
            }

            return purchaseEquipmentList;
        }

        return null;
    }

    /// <summary>
    /// A locked item is bought at its DirectCost, an unlocked one at its normal Cost, and buying
    /// either clears the lock. With no selection the method returns false and shows no popup.
    /// </summary>
    public bool BuyEquipment(SecureData.eCurrencyType a_currencyType)
    {
        if (m_selectedEquipment != null)
        {
            SecureData.CurrencyHolder currencyHolder = GameMgr.PlayerProfile.Currency;
            SecureData.CurrencyHolder costholder;

            if (m_selectedEquipment.IsLocked)
            {
                costholder = m_selectedEquipment.DirectCost;
            }

            else
            {
                costholder = m_selectedEquipment.Cost;
            }

            if (currencyHolder.ExecutePurchase(a_currencyType, costholder))
            {
                m_selectedEquipment.IsLocked = false;
                m_selectedEquipment.IsPurchased = true;
                // Both flags are set before SavePurchaseStatus so that the saved state includes
                // the unlock and the ownership together.
                m_selectedEquipment.SavePurchaseStatus();

                // Refreshes the currency display after ExecutePurchase has charged the player.
                m_uiController.UpdateTopBar();


                //Achievements
                if (SelectedEquipment.EntityType == eEntityType.TYPE_WEAPON)
                {
                    // Achievement checks go by EntityType, so equipment that is neither weapon nor
                    // armor triggers none, while analytics below treats anything that isn't armor
                    // as a weapon.
                    SecureData.GameManager.Instance.AchievementMgr.CheckAchievementsForWeapon(SelectedEquipment.Key);
                }
                else if (SelectedEquipment.EntityType == eEntityType.TYPE_ARMOR)
                {
                    SecureData.GameManager.Instance.AchievementMgr.CheckAchievementsForArmor(SelectedEquipment.Key);
                }

                //analytics
				if (m_selectedEquipment.EntityType == eEntityType.TYPE_ARMOR)
				{
					AnalyticsEventHandler.BuyArmor(m_selectedEquipment, a_currencyType, costholder);
				}
				else
				{
					AnalyticsEventHandler.BuyWeapon(m_selectedEquipment, a_currencyType, costholder);
				}

                return true;
            }
            else
            {
                CreateInsufficientCoinsPopup(a_currencyType);
            }
        }

        return false;
    }

    /// <summary>
    /// Equips the selected equipment on the player's equipped zombie
    /// (ZombieConfigMgr.SelectedZombieConfig), not on the zombie shown on screen, and saves it at
    /// once. Any tab other than Armors takes the weapon path. Only weapon equips send analytics,
    /// and the equip sound plays for both.
    /// </summary>
    public void EquipEquipment(eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Armors)
        {
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.SetEquippedArmorFromKey(SelectedEquipment.Key);
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.SaveEquippedArmor();
        }
        else
        {
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.SetEquippedWeaponFromKey(SelectedEquipment.Key);
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.SaveEquippedWeapon();

            AnalyticsEventHandler.EquipWeapon(m_selectedEquipment);
        }

        m_uiController.EquipmentSoundHandler.PlayEquipSound(a_tab);
    }

    /// <summary>
    /// Clears the slot on the equipped zombie. Unlike EquipEquipment, this method plays no sound
    /// and calls no save itself.
    /// </summary>
    public void UnEquipEquipment(eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Armors)
        {
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.UnEquipArmor();
        }
        else
        {
            GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.UnEquipWeapon();
        }
    }

    /// <summary>
    /// Finds the upgrade after the current one. When there is none, the method returns false and
    /// shows no popup. A gold purchase goes through SetPurchaseStatus with the currency, and any
    /// other currency only sets IsPurchased. Buying marks the upgrade purchased, and
    /// DeliverEquipmentUpgrade applies it later.
    /// </summary>
    public bool BuyEquipmentUpgrade(SecureData.eCurrencyType a_currencyType)
    {
        SecureData.UpgradeBase upgrade = m_selectedEquipment.GetNextUpgrade(m_selectedEquipment.CurrentUpgradeKey);

        if (upgrade != null)
        {
            SecureData.CurrencyHolder currencyHolder = GameMgr.PlayerProfile.Currency;

            if (GameMgr.PlayerProfile.Currency.ExecutePurchase(a_currencyType, upgrade.Cost))
            {
                if (a_currencyType == SecureData.eCurrencyType.CURRENCY_GOLD_COINS)
                {
                    upgrade.SetPurchaseStatus(true, SecureData.eCurrencyType.CURRENCY_GOLD_COINS);
                }
                else
                {
                    upgrade.IsPurchased = true;
                }

                m_uiController.UpdateTopBar();

                // Achievements
                SecureData.GameManager.Instance.AchievementMgr.CheckAchievementsForUpgrades();

                //analytics
                if (m_selectedEquipment.EntityType == eEntityType.TYPE_ARMOR)
                {
                    AnalyticsEventHandler.UpgradeArmor(upgrade, m_selectedEquipment, a_currencyType);
                }
                else
                {
                    AnalyticsEventHandler.UpgradeWeapon(upgrade, m_selectedEquipment, a_currencyType);
                }


                return true;
            }
            else
            {
                CreateInsufficientCoinsPopup(a_currencyType);
            }
        }

        return false;
    }

    /// <summary>
    /// Acts only when NextUpgrade is already purchased, and NextUpgrade must not be null. The
    /// controller picks the currency from DeliveryTimerCost, GetRemainingCost prices the time still
    /// left, and a successful charge applies the upgrade through ForceUpgrade. When the upgrade
    /// isn't purchased, nothing happens.
    /// </summary>
    public void DeliverEquipmentUpgrade()
    {
        SecureData.UpgradeBase upgrade = SelectedEquipment.NextUpgrade;

        if (upgrade.IsPurchased)
        {
            SecureData.eCurrencyType currencyType = m_uiController.CheckCurrencyType(upgrade.DeliveryTimerCost);
            SecureData.CurrencyHolder colHolder = GetRemainingCost(upgrade);

            if (GameMgr.PlayerProfile.Currency.ExecutePurchase(currencyType, colHolder))
            {
                m_selectedEquipment.NextUpgrade.ForceUpgrade();
                m_uiController.UpdateTopBar();
            }
            else
            {
                CreateInsufficientCoinsPopup(currencyType);
            }
        }
    }

    /// <summary>
    /// Works on the given equipment, or on the selected equipment when none is passed. A successful
    /// refill sets BattleSlots to the full BattleUseSlot of the current tier, whatever was left: 1
    /// of 5 becomes 5. The price is always the full RefilTimerCost.
    /// </summary>
    public bool RechargeEquipmentBattleUse(Equipment a_equipItem = null)
    {
        Equipment equipment;

        if (a_equipItem == null)
        {
            equipment = m_selectedEquipment;
        }

        else
        {
            equipment = a_equipItem;
        }

        SecureData.BattleUseBase battleUse = equipment.CurrentBattleUse;
        SecureData.eCurrencyType currencyType = m_uiController.CheckCurrencyType(battleUse.RefilTimerCost);

        if (GameMgr.PlayerProfile.Currency.ExecutePurchase(currencyType, battleUse.RefilTimerCost))
        {
            equipment.BattleSlots = equipment.CurrentBattleUse.BattleUseSlot;
            m_uiController.UpdateTopBar();

            if (equipment.EntityType == eEntityType.TYPE_ARMOR)
            {
                AnalyticsEventHandler.RefillArmorEnergySlot(equipment.Key, currencyType, battleUse.RefilTimerCost);
            }
            else
            {
                AnalyticsEventHandler.RefillWeaponEnergySlot(equipment.Key, currencyType, battleUse.RefilTimerCost);
            }

            return true;
        }
        else
        {
            CreateInsufficientCoinsPopup(currencyType);
        }



        return false;
    }

    #endregion Common Methods

    #region Zombie Store Physical Methods

    public AbstractZombieConfig GetZombieConfig(string a_zombieKey)
    {
        AbstractZombieConfig zombieConfig = null;
        zombieConfig = GameMgr.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(a_zombieKey);
        return zombieConfig;
    }

    /// <summary>
    /// True only when the on-screen config's zombie equals the equipped config's zombie under ==.
    /// Both configs must be non-null.
    /// </summary>
    public bool GetZombieEquipStatus()
    {
        if (m_selectedZombieConfig.MyZombie == GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Orders zombies of one type the same way as the equipment list: the equipped zombie first
    /// (when it is this type and owned items are shown), then other owned zombies, then unowned
    /// zombies on sale, following the same three display modes. Unlike the equipment version, this
    /// one checks SelectedZombieConfig for null.
    /// </summary>
    public Dictionary<string, AbstractZombieConfig> GetAllZombiesOfTypeArrangedInPurchaseStatus(SecureData.eZombieType a_zombieType)
    {
        eStorePurchaseStatus purchaseDisplayMode = SecureData.GameManager.Instance.MenuConfigObj.m_purchaseDisplay;
        Dictionary<string, AbstractZombieConfig> availableZombies
            = GameMgr.PlayerProfile.ZombieConfigMgr.GetAllZombieConfigsOfType(a_zombieType);
        var purchaseZombies = new Dictionary<string, AbstractZombieConfig>();
        var notPurchaseZombies = new Dictionary<string, AbstractZombieConfig>();

        if (GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig != null
            && GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type == a_zombieType)
        {
            if(purchaseDisplayMode == eStorePurchaseStatus.RAWCONTENT
                || purchaseDisplayMode == eStorePurchaseStatus.ALL)
            {
                AbstractZombieConfig selectedZombieConfig;
                //add zombie on stage first
                selectedZombieConfig = GetZombieConfig(GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key);
                // The entry is keyed by MyZombie.Key, while the loop's skip compares against the
                // collection's own keys. The two agree only when configs are keyed by their zombie
                // key; otherwise Add could later hit a duplicate.
                purchaseZombies.Add(selectedZombieConfig.MyZombie.Key, selectedZombieConfig);
            }
        }

        foreach (KeyValuePair<string, AbstractZombieConfig> eachConfig in availableZombies)
        {
			// The equipped zombie is skipped in every display mode. In ITEMS_TO_PURCHASE mode it
			// is therefore left out of the list entirely.
			if (GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig != null
				&& GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key == eachConfig.Key)
            {
                // to ignore selected zombie
                continue;
            }

            if (eachConfig.Value.MyZombie.IsPurchased)
            {
                if(purchaseDisplayMode == eStorePurchaseStatus.RAWCONTENT
                    || purchaseDisplayMode == eStorePurchaseStatus.ALL)
                {
                    purchaseZombies.Add(eachConfig.Key, eachConfig.Value);
                    continue;
                }
            }

			if (!eachConfig.Value.MyZombie.IsPurchased
				&& eachConfig.Value.MyZombie.IsOnSale)
            {
                if(purchaseDisplayMode == eStorePurchaseStatus.ITEMS_TO_PURCHASE
                        || purchaseDisplayMode == eStorePurchaseStatus.ALL)
                {
                    notPurchaseZombies.Add(eachConfig.Key, eachConfig.Value);
                }
            }
        }

        foreach (KeyValuePair<string, AbstractZombieConfig> eachConfig in notPurchaseZombies)
        {
            purchaseZombies.Add(eachConfig.Key, eachConfig.Value);
        }

        return purchaseZombies;
    }

    /// <summary>
    /// Charges the melee pack's price or the zombie's price (see GetCUrrency), then either grants
    /// the pack or buys the zombie itself. Both branches end in OnBuyZombie on the controller. The
    /// blueprint lock state is read after the charge succeeds and before the purchase changes
    /// anything.
    /// </summary>
    public bool BuyZombie(SecureData.eCurrencyType a_currencyType, bool a_isMeleePack = false)
    {
        SecureData.CurrencyHolder playerCurrency = GameMgr.PlayerProfile.Currency;

        SecureData.CurrencyHolder costholder = GetCUrrency(a_isMeleePack);

        if (playerCurrency.ExecutePurchase(a_currencyType, costholder))
        {
            List<BasicMove> lockedMoveList = SelectedZombieConfigOnScreen.MyZombie.LockedMoveList;
            bool isBluePrintLock = false;
            // With no locked moves, or a null list, the blueprint flag stays false. Otherwise only
            // the first locked move is checked.
            if (lockedMoveList != null && lockedMoveList.Count > 0)
            {
                isBluePrintLock = m_uiController.IsMoveIsLocked(SelectedZombieConfigOnScreen.MyZombie, lockedMoveList[0]);
            }

            if (a_isMeleePack == true)
            {
                // ItemFromSelection must be a LabZombieItemStructure, or the cast throws. The pack
                // key is cleared after the purchase, so a later call without a new selection has
                // no pack key to look up.
                m_uiController.MeleePackManager.PurchaseMeleePack(((LabZombieItemStructure)(m_uiController.ItemFromSelection)).MeleePackKey);
                m_uiController.OverrideSelectedZombieConfigForMeleePack();
                ((LabZombieItemStructure)(m_uiController.ItemFromSelection)).MeleePackKey = null;

                //analytics
                AnalyticsEventHandler.BuyMelee(m_selectedZombieConfig.MyZombie, a_currencyType, costholder);
            }
            else
            {
                m_selectedZombieConfig.MyZombie.PurchaseZombie();
                //analytics
                AnalyticsEventHandler.BuyZombie(m_selectedZombieConfig.MyZombie, a_currencyType, costholder);

                //fb story
                FBStoryShare.ShareZombieBought(m_selectedZombieConfig.MyZombie.Key);
            }

            m_uiController.OnBuyZombie(isBluePrintLock);
            return true;
        }
        else
        {
            CreateInsufficientCoinsPopup(a_currencyType);
        }

        return false;
    }

    /// <summary>
    /// Makes the on-screen config the equipped one and saves it. The cast needs
    /// m_selectedZombieConfig to be a PlayerZombieConfig. The equip sound uses the type of the
    /// zombie just equipped.
    /// </summary>
    public void EquipZombie()
    {
        GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig = (PlayerZombieConfig)m_selectedZombieConfig;
        GameMgr.PlayerProfile.ZombieConfigMgr.SaveSelectedZombie();

        m_uiController.ZombieSoundHandler.PlayEquipSound(GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type);


        //analytics
        AnalyticsEventHandler.EquipZombie(m_selectedZombieConfig.MyZombie.Key);
    }


    /// <summary>
    /// A melee pack price comes from the controller's pack container, looked up by the selected
    /// item's pack key. The key must be in the container, because the result of TryGetValue is read
    /// without checking. A zombie's price is DirectCost while it is locked and Cost otherwise.
    /// </summary>
    private SecureData.CurrencyHolder GetCUrrency(bool a_isMelleePack)
    {
        if (a_isMelleePack)
        {
            MeleePackDefination meleePackDefination;
            string packKey = ((LabZombieItemStructure)(m_uiController.ItemFromSelection)).MeleePackKey;
            m_uiController.MeleePackManager.MeleePackContainer.TryGetValue(packKey, out meleePackDefination);
            return meleePackDefination.Cost;
        }
        else
        {
            if (m_selectedZombieConfig.MyZombie.IsLocked)
            {
                return m_selectedZombieConfig.MyZombie.DirectCost;
            }

            else
            {
                return m_selectedZombieConfig.MyZombie.Cost;
            }
        }
    }


    /// <summary>
    /// The key must resolve to a config, because the result is read without a null check.
    /// </summary>
    public SecureData.ZombieHealthUpgrade GetCurrentHealthUpgradeForZombie(string a_zombieKey)
    {
		AbstractZombieConfig zombieConfig = GetZombieConfig(a_zombieKey);
		return zombieConfig.MyZombie.CurrentHealthUpgradeLevel;
	}

	/// <summary>
	/// Health and damage upgrades share this path. A null upgrade returns false and shows no popup.
	/// A gold purchase also refreshes the tint through the controller. Analytics gets the upgrade's
	/// Cost as it stands when the purchase is made.
	/// </summary>
	private bool UpdateZombieUpgrades(SecureData.UpgradeBase _zombieUpgrade, SecureData.eCurrencyType a_type)
    {
        if (_zombieUpgrade != null)
        {
            if (GameMgr.PlayerProfile.Currency.ExecutePurchase(a_type, _zombieUpgrade.Cost))
            {
                if (a_type == SecureData.eCurrencyType.CURRENCY_GOLD_COINS)
                {
                    _zombieUpgrade.SetPurchaseStatus(true, SecureData.eCurrencyType.CURRENCY_GOLD_COINS);
                    m_uiController.UpdateTint();
                }
                else
                {
                    _zombieUpgrade.IsPurchased = true;
                }

                m_uiController.UpdateTopBar();


                //analytics
                AnalyticsEventHandler.UpgradeZombie(_zombieUpgrade, m_selectedZombieConfig, a_type, _zombieUpgrade.Cost);
                return true;
            }
            else
            {
                CreateInsufficientCoinsPopup(a_type);
            }
        }
        return false;
    }

    public bool DeliverZombieUpgrade(SecureData.UpgradeBase _zombieUpgrade)
    {
        if (_zombieUpgrade.IsPurchased)
        {
            SecureData.eCurrencyType currencyType = m_uiController.CheckCurrencyType(_zombieUpgrade.DeliveryTimerCost);
            SecureData.CurrencyHolder colHolder = GetRemainingCost(_zombieUpgrade);

            if (GameMgr.PlayerProfile.Currency.ExecutePurchase(currencyType, colHolder))
            {
                _zombieUpgrade.ForceUpgrade();
                m_uiController.UpdateTopBar();
                m_uiController.UpdateTint();

                return true;
            }

            else
            {
                CreateInsufficientCoinsPopup(currencyType);
            }
        }

        return false;
    }

    /// <summary>
    /// Upgrades health on the zombie shown on screen. When there is no next health upgrade, it
    /// returns false. A pre-checked call is priced at zero, so UpdateZombieUpgrades also reports a
    /// zero cost to analytics.
    /// </summary>
    public bool UpdateZombieHealth(SecureData.eCurrencyType a_type, bool a_isCostPreChecked = false)
    {
        SecureData.UpgradeBase _zombieUpgrade = m_selectedZombieConfig.MyZombie.NextHealthUpgrade;
        if (_zombieUpgrade != null)
        {
            // When the caller has already charged the player, the price is a zero holder for this
            // purchase only, so the shared purchase path runs without charging twice.
            SecureData.CurrencyHolder l_cost = _zombieUpgrade.Cost;
            _zombieUpgrade.Cost = a_isCostPreChecked ? new SecureData.CurrencyHolder(0, 0) : l_cost;
            bool l_isUpgraded = UpdateZombieUpgrades(_zombieUpgrade, a_type);
            // The real cost is put back whatever the purchase result, so the upgrade's price is
            // the same after the call as before it.
            _zombieUpgrade.Cost = l_cost;
            return l_isUpgraded;
        }
        return false;
    }

    /// <summary>
    /// Damage upgrades have no pre-checked option and always charge the upgrade's full Cost.
    /// </summary>
    public bool UpdateZombieDamage(SecureData.eCurrencyType a_type)
    {
        SecureData.UpgradeBase _zombieUpgrade = null;
        _zombieUpgrade = m_selectedZombieConfig.MyZombie.NextDamageUpgrade;
        return UpdateZombieUpgrades(_zombieUpgrade, a_type);
    }

    public SecureData.ZombieBattleUse GetCurrentBrainPowerForZombie(string a_zombieKey)
    {
		AbstractZombieConfig zombieConfig = GetZombieConfig(a_zombieKey);
		return SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower;
	}

	/// <summary>
	/// Buys the brain power tier that follows the current key, and that tier must exist. After the
	/// tier is marked purchased, the filled slots are set to the BattleUseSlot that
	/// CurrentBrainPower reports. A pre-checked call charges a zero holder and reports that zero
	/// cost to analytics.
	/// </summary>
	public bool BuyZombieBrainPower(bool a_isCostPreChecked = false)
    {
        BattleUseBase battleUse = SecureData.GameManager.Instance.PlayerProfile.GetNextBrainPower(SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPowerKey);
        // The currency is picked from the real price before a pre-checked purchase is priced at a
        // zero holder below, so it still reports the right currency to analytics.
        SecureData.eCurrencyType currencyType = m_uiController.CheckCurrencyType(battleUse.Cost);

        SecureData.CurrencyHolder l_cost = a_isCostPreChecked ? new SecureData.CurrencyHolder(0, 0) : battleUse.Cost;

        int currentBattleSlots = SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;

        if (GameMgr.PlayerProfile.Currency.ExecutePurchase(currencyType, l_cost))
        {
            battleUse.IsPurchased = true;
            SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots = SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;

            m_uiController.UpdateTopBar();
            m_uiController.UpdateTint();

            //analytics
            AnalyticsEventHandler.BuyZombieEnergy(m_selectedZombieConfig.MyZombie, currencyType, l_cost);

            return true;
        }
        else
        {
            CreateInsufficientCoinsPopup(currencyType);
        }

        return false;
    }

    /// <summary>
    /// Charges the current tier's RefilTimerCost, then adds battle use slots through the profile.
    /// </summary>
    public bool RechargeBrainPower()
    {
        BattleUseBase battleUse = SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower;

        SecureData.eCurrencyType currencyType = m_uiController.CheckCurrencyType(battleUse.RefilTimerCost);

        if (GameMgr.PlayerProfile.Currency.ExecutePurchase(currencyType, battleUse.RefilTimerCost))
        {
            // The gap is measured before AddBattleUseSlots changes the count, so analytics gets
            // the number of slots that were empty: with 5 slots and 2 filled, it reports 3.
            int restoredSlots = SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot - SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots;

            SecureData.GameManager.Instance.PlayerProfile.AddBattleUseSlots(SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot);

            m_uiController.UpdateTopBar();
            m_uiController.UpdateTint();

            //analytics
            AnalyticsEventHandler.RefillZombieEnergy(m_selectedZombieConfig.MyZombie, currencyType, battleUse.RefilTimerCost, restoredSlots);

            return true;
        }
        else
        {
            CreateInsufficientCoinsPopup(currencyType);
        }

        return false;
    }

    /// <summary>
    /// Prices the rest of a delivery in proportion to its time left. The full delivery cost in the
    /// chosen currency is divided by DeliveryTimer to give a price per unit of time, multiplied by
    /// DeliveryTimeRemaining, increased by one and floored. A cost of 60 silver over 120 with 30
    /// remaining gives 0.5 * 30 + 1 = 16 silver. DeliveryTimer must be positive for the per-unit
    /// price to be a number.
    /// </summary>
    public SecureData.CurrencyHolder GetRemainingCost(SecureData.UpgradeBase a_base)
    {
        float remainingTime;

        SecureData.CurrencyHolder costHolder = new SecureData.CurrencyHolder();

        SecureData.eCurrencyType usedCurrencyType = m_uiController.CheckCurrencyType(a_base.DeliveryTimerCost);

        if (usedCurrencyType == SecureData.eCurrencyType.CURRENCY_SILVER_COINS)
        {
            // The int cast drops any fraction of the full cost before the division.
            remainingTime = (int)a_base.DeliveryTimerCost.SilverCoins;
        }
        else
        {
            remainingTime = (int)a_base.DeliveryTimerCost.GoldCoins;
        }

        float secondPrice = remainingTime / a_base.DeliveryTimer;

        remainingTime = secondPrice * a_base.DeliveryTimeRemaining + 1f; //To stop price becoming zero again and again because of type-casting issue.

        if (usedCurrencyType == SecureData.eCurrencyType.CURRENCY_SILVER_COINS)
        {
            // Only the field for the chosen currency gets the computed price; the other one is
            // given a fixed value.
            costHolder.GoldCoins = -9;
            costHolder.SilverCoins = (int)Mathf.FloorToInt(remainingTime);
        }
        else
        {
            costHolder.SilverCoins = -9;
            costHolder.GoldCoins = (int)Mathf.FloorToInt(remainingTime);
        }

        return costHolder;
    }

    #endregion Zombie Store Physical Methods

    #region private methods

    /// <summary>
    /// The popup appears only once the FTUE stage is FTUE_COMPLET. Before that, a failed purchase
    /// shows nothing. The currency is stored so that the store button's callback knows which tab to
    /// open.
    /// </summary>
    public void CreateInsufficientCoinsPopup(eCurrencyType a_currencyType)
    {
        if (SecureData.GameManager.Instance.MyFtueManager.CurrentStage == SecureData.eFtuePhases.FTUE_COMPLET)
        {
            m_currencyTypeForPurchasing = a_currencyType;
            InsufficientCurrencyPopup popup = (InsufficientCurrencyPopup)m_uiController.PopUpManager.CreatePop("InsufficientCurrencyPopup", ePopupType.BYGAME, true);
            popup.RegisterCallbacks(OnPopupStoreClicked);
        }

    }

    /// <summary>
    /// Opens the in-app purchase state on the tab that matches the currency that fell short. Any
    /// other currency type leaves the state's current tab unchanged.
    /// </summary>
    private void OnPopupStoreClicked()
    {
        IAPState state = (IAPState)m_uiController.ParentStateMachine.GetState(eMenuStates.IN_APP_PURCHASE_SERVER);

        switch (m_currencyTypeForPurchasing)
        {
            case eCurrencyType.CURRENCY_GOLD_COINS: state.SelectIAPTab = eIAPTabs.GoldCoins;
                break;
            case eCurrencyType.CURRENCY_SILVER_COINS: state.SelectIAPTab = eIAPTabs.SilverCoins;
                break;
        }

        m_uiController.ParentStateMachine.ChangeState((int)eMenuStates.IN_APP_PURCHASE_SERVER);
    }

    private void CreateEquipmentDurabilityAlert(eStoreTab a_tab)
    {
        // The popup type is cast from the manager's result. The null check means no popup is set
        // up when none was created.
        EquipmentDurabilityAlertPopup popup = (EquipmentDurabilityAlertPopup)m_uiController.PopUpManager.CreatePop("EquipmentDurabilityAlertPopup", ePopupType.BYGAME, true);

        if (popup != null)
        {
            popup.SetPopup(a_tab);
        }
    }

    #endregion private methods

    #region private data

    private Equipment m_selectedEquipment;

    private AbstractZombieConfig m_selectedZombieConfig;

    private LabManagerController m_uiController;

    /// <summary>
    /// Written by CreateInsufficientCoinsPopup and read by OnPopupStoreClicked. When popups
    /// overlap, the most recent failure decides which tab opens.
    /// </summary>
    private SecureData.eCurrencyType m_currencyTypeForPurchasing;

    private eStoreTab m_selectedTab = eStoreTab.Zombies;

    #endregion private data
}
