/*
 * Drives the lab through LabScene in xUnit facts that share the global GameManager and the saved
 * data folder. OpenLab resets the folder, launches, marks the tutorial complete, and can buy and
 * select one zombie. It then raises the wrangler level through XP and sets both currencies and the
 * store's tab and class. Only after that does it build and open a LabScene. Facts act through
 * clicks and direct handler calls, then check currency, inventory, labels and popups. Timed
 * deliveries advance with GameBoot.Step, and restarts relaunch in the same folder so saved
 * progress carries over.
 */
using System.Collections.Generic;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The lab's zombie store, zombie upgrades, equipment store and upgrades, and durability recharge.</summary>
public class LabTests
{
    /// <summary>
    /// A player past the tutorial at wrangler level a_level, owning and equipping a_zombie (none for
    /// null), with a_gold and a_silver, at the lab on a_tab and the brute class.
    /// </summary>
    private static LabScene OpenLab(int a_gold, int a_silver, eStoreTab a_tab, string a_zombie = null, int a_level = 1)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        if (a_zombie != null)
        {
            l_profile.Inventory.ZombieMgr.GetZombieByKey(a_zombie).PurchaseZombie();
            // The zombie is bought and then its config selected, so the lab opens with it owned
            // and equipped.
            l_profile.ZombieConfigMgr.SelectedZombieConfig = l_profile.ZombieConfigMgr.GetZombieConfigByKey(a_zombie);
        }
        // Currencies are set after ReachLevel, so each fact starts from exactly a_gold and
        // a_silver whatever leveling did to them.
        ReachLevel(a_level);
        l_profile.Currency.GoldCoins = a_gold;
        l_profile.Currency.SilverCoins = a_silver;
        GameManager.Instance.MenuConfigObj.SelectTabInStore = a_tab;
        GameManager.Instance.MenuConfigObj.ZombieTypeToBeSelectedInStore = eZombieType.BRUTE;
        // LabScene is built only now, after the launch and profile setup, since its constructor
        // needs a started game.
        return new LabScene().Open();
    }

    /// <summary>Gives the player the XP that takes it to wrangler level a_level.</summary>
    private static void ReachLevel(int a_level)
    {
        XPInfo l_xp = GameManager.Instance.PlayerProfile.XpInfo;
        // Each pass adds just the XP still missing to the current step; for example, 30 of a 100
        // step adds 70. At or above a_level, nothing is added.
        while (GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel < a_level)
        {
            l_xp.IncrementXP(l_xp.XPStep - l_xp.XP);
        }
    }

    /// <summary>Opens the zombie stats screen from the first card and runs a frame.</summary>
    private static void OpenFirstZombie(LabScene a_lab)
    {
        // ZombieCards lists only active cards in grid order, so index 0 is the first card shown.
        NGUIStandIn.Click(a_lab.ZombieCards()[0].gameObject);
        GameBoot.Step(1);
    }

    [Fact]
    public void ZombieStoreListsAClassAndBuysAZombie()
    {
        // With no zombie owned, level 1 and 1000 silver, brute_1 shows a 900 silver price and
        // brute_2 the unlock message 4.
        LabScene l_lab = OpenLab(100, 1000, eStoreTab.Zombies);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;

        List<LabZombieItemStructure> l_cards = l_lab.ZombieCards();
        Assert.Equal(new[] { "brute_1", "brute_2", "brute_3" }, l_cards.ConvertAll(c => c.Key));
        Assert.Equal("900", Scene.Get<UILabel>(l_cards[0], "m_silverCostLabel").text);
        Assert.Equal("4", Scene.Get<UILabel>(l_cards[1], "m_labUnlockMsg").text);
        LabClassButton[] l_classes = Scene.Get<LabClassButton[]>(l_lab.Part<LabClassSelector>(), "m_classBtnGO");
        // The class buttons are indexed by eZombieType, as LabScene wires them; stalker shows two
        // cards, then the brute list is restored.
        NGUIStandIn.Click(l_classes[(int)eZombieType.STALKER].gameObject);
        Assert.Equal(new[] { "stalker_1", "stalker_2" }, l_lab.ZombieCards().ConvertAll(c => c.Key));
        NGUIStandIn.Click(l_classes[(int)eZombieType.BRUTE].gameObject);

        // l_cards still holds the brute cards read before the class switch; clicking brute_1 opens
        // its stats screen.
        NGUIStandIn.Click(l_cards[0].gameObject);
        Assert.Equal(LabZombieScreenController.eZombieLabStates.StatsScreen, l_lab.Store.LabZombieScreenController.ZombieState);
        ZombieStatsScreenToggleController l_statsButtons = Scene.Get<ZombieStatsScreenToggleController>(l_lab.ZombieStats, "m_toggleController");
        NGUIStandIn.Click(Scene.Get<GameObject>(l_statsButtons, "m_bioNonPurchased"));
        LabZombieBioController l_bio = l_lab.Part<LabZombieBioController>();
        Assert.True(l_bio.gameObject.activeSelf);
        Assert.Equal("Boulder Toss", Scene.Get<UILabel>(l_bio, "m_labFavProjectileMove").text);

        LabZombieBioToggleController l_bioButtons = Scene.Get<LabZombieBioToggleController>(l_bio, "m_taggleScreenController");
        // Buying with silver leaves 1000 - 900 = 100, selects brute_1 and opens the move unlock
        // popup.
        NGUIStandIn.Click(Scene.Get<UIBuyBtnHandler>(l_bioButtons, "m_softNonPurchased").gameObject);
        Assert.Equal(100, l_profile.Currency.SilverCoins);
        Assert.True(l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_1").IsPurchased);
        Assert.Equal("brute_1", l_profile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key);
        MoveUnlockPopupController l_unlock = Assert.IsType<MoveUnlockPopupController>(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal("Ground Pound", Scene.Get<UILabel>(l_unlock, "m_moveName").text);

        // The move list becomes the current popup, its text listing the moves one per line.
        l_bio.OnMoveListClicked();
        MoveControlsController l_moves = Assert.IsType<MoveControlsController>(l_lab.Menu.Popups.CurrentPopup);
        Assert.StartsWith("Heavy Slam\nGround Pound", Scene.Get<UILabel>(l_moves, "m_labMoveList").text);
    }

    [Fact]
    public void ZombieUpgradeBoughtWithSilverIsDeliveredAfterItsTimer()
    {
        // Level 2 with 2000 silver makes the first health upgrade buyable for 500 silver.
        LabScene l_lab = OpenLab(10, 2000, eStoreTab.Zombies, "brute_1", 2);
        Zombie l_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        OpenFirstZombie(l_lab);
        LabZombieHealthUpgradeController l_health = l_lab.Part<LabZombieHealthUpgradeController>();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_health, "m_buttonObj"));
        UIBuyBtnHandler l_buy = Scene.Get<UIBuyBtnHandler>(l_health, "m_buyBtn");
        Assert.Equal("500", Scene.Get<UILabel>(l_buy, "m_labPrice").text);
        Assert.Equal(StringIdentifier.SPRITE_SILVER_CURRENCY, Scene.Get<UISprite>(l_buy, "m_sprCurrency").spriteName);

        // Paying takes 2000 - 500 = 1500 at once, but health stays 1000 until the one-minute
        // delivery timer runs out.
        l_health.OnBuyClicked();
        Assert.Equal(1500, GameManager.Instance.PlayerProfile.Currency.SilverCoins);
        Assert.Equal(1000, l_zombie.Health);
        Assert.Equal("01:00", Scene.Get<UILabel>(l_health, "m_labDeliveryTimer").text);

        // After 1805 steps the delivery is done: health is 1100, zombie level 2 shows on the stats
        // screen and bar, and the next upgrade is locked behind wrangler level 6.
        GameBoot.Step(1805);
        Assert.Equal(1100, l_zombie.Health);
        Assert.Equal(l_zombie.ZombieLevel.ToString(), Scene.Get<UILabel>(l_lab.ZombieStats, "m_labLevel").text);
        Assert.Equal(2, l_zombie.ZombieLevel);
        Assert.Equal("1100", Scene.Get<UILabel>(Scene.Get<UpgradeBarStructure>(l_health, "m_healthBar"), "m_barValue").text);
        Assert.Equal("Reach wrangler level 6 to unlock this upgrade.", Scene.Get<UILabel>(l_health, "m_labUpgradeLockMsg").text);
    }

    [Fact]
    public void ZombieStoreChargesTheDirectCostWhileLockedAndSellsMeleePacks()
    {
        // At level 4 with 50 gold and no zombie, brute_2 appears twice; the second card is its
        // melee pack for 45 gold.
        LabScene l_lab = OpenLab(50, 0, eStoreTab.Zombies, null, 4);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        Assert.Equal(new[] { "brute_1", "brute_2", "brute_2", "brute_3" }, l_lab.ZombieCards().ConvertAll(c => c.Key));
        LabZombieItemStructure l_pack = l_lab.ZombieCards()[2];
        Assert.Equal("melee_pack_brute_2", l_pack.MeleePackKey);
        Assert.Equal("45", Scene.Get<UILabel>(l_pack, "m_goldCostLabel").text);

        // The locked brute_3 is sold at its direct cost of 90 gold, more than the player has.
        NGUIStandIn.Click(l_lab.ZombieCards()[3].gameObject);
        ZombieStatsScreenToggleController l_buttons = Scene.Get<ZombieStatsScreenToggleController>(l_lab.ZombieStats, "m_toggleController");
        Assert.Equal("90", Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_buttons, "m_buyHardLock"), "m_labPrice").text);
        // Pressing buy without enough gold opens the insufficient currency popup and changes
        // nothing.
        NGUIStandIn.Click(Scene.Get<UIBuyBtnHandler>(l_buttons, "m_buyHardLock").gameObject);
        Assert.IsType<InsufficientCurrencyPopup>(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal(50, l_profile.Currency.GoldCoins);
        Assert.False(l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_3").IsPurchased);

        l_lab.Store.OnBackPressed();
        GameBoot.Step(1);
        NGUIStandIn.Click(l_lab.ZombieCards()[2].gameObject);
        // The pack takes 50 - 45 = 5 gold and leaves brute_2 selected, with weapon_2 equipped and
        // its armor bought.
        NGUIStandIn.Click(Scene.Get<UIBuyBtnHandler>(l_buttons, "m_hardNonPurchased").gameObject);
        Assert.Equal(5, l_profile.Currency.GoldCoins);
        AbstractZombieConfig l_brute2 = l_profile.ZombieConfigMgr.SelectedZombieConfig;
        Assert.Equal("brute_2", l_brute2.MyZombie.Key);
        Assert.True(l_brute2.MyZombie.IsPurchased);
        Assert.Equal("weapon_2", l_brute2.MyWeapon.Key);
        Assert.True(l_brute2.MyArmor.IsPurchased);

        // Back on the list, the zombie equipped comes first, then those for sale.
        l_lab.Store.OnBackPressed();
        GameBoot.Step(1);
        // Only three cards remain: the equipped brute_2 leads, and its pack card is no longer
        // listed.
        Assert.Equal(new[] { "brute_2", "brute_1", "brute_3" }, l_lab.ZombieCards().ConvertAll(c => c.Key));
    }

    [Fact]
    public void UpgradeRushCostsTheRestOfItsDeliveryPrice()
    {
        LabScene l_lab = OpenLab(10, 2000, eStoreTab.Zombies, "brute_1", 2);
        Zombie l_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        OpenFirstZombie(l_lab);
        LabZombieHealthUpgradeController l_health = l_lab.Part<LabZombieHealthUpgradeController>();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_health, "m_buttonObj"));
        // The first buy starts delivery; the same button then shows the rush price.
        l_health.OnBuyClicked();
        UILabel l_price = Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_health, "m_buyBtn"), "m_labPrice");
        // 5 gold for 60 seconds: one more than the share of the time left.
        Assert.Equal("6", l_price.text);

        GameBoot.Step(900);
        Assert.Equal("3", l_price.text);
        // The rush at 3 gold leaves 10 - 3 = 7, delivers health 1100 at once and removes the
        // delivery timer keyed by the upgrade key.
        l_health.OnBuyClicked();
        Assert.Equal(7, GameManager.Instance.PlayerProfile.Currency.GoldCoins);
        Assert.Equal(1100, l_zombie.Health);
        Assert.True(l_zombie.HealthUpgradesCollection["brute_1_HealthUpgrade_level_2"].IsDelivered);
        string l_timer = "brute_1_HealthUpgrade_level_2_deliveryTimer";
        Assert.False(GameManager.Instance.TimerMgr.IsKeyExist(ref l_timer));
    }

    [Fact]
    public void UpgradeLockedByWranglerLevelUnlocksWhenTheLevelIsReached()
    {
        LabScene l_lab = OpenLab(10, 2000, eStoreTab.Zombies, "brute_1", 1);
        OpenFirstZombie(l_lab);
        LabZombieHealthUpgradeController l_health = l_lab.Part<LabZombieHealthUpgradeController>();
        GameObject l_bar = Scene.Get<GameObject>(l_health, "m_buttonObj");
        // At level 1, the bar shows the lock root with a level 2 message.
        NGUIStandIn.Click(l_bar);
        Assert.True(Scene.Get<GameObject>(l_health, "m_lockUpgradeRoot").activeSelf);
        Assert.Equal("Reach wrangler level 2 to unlock this upgrade.", Scene.Get<UILabel>(l_health, "m_labUpgradeLockMsg").text);

        ReachLevel(2);
        // The bar is clicked again after ReachLevel(2) to show the panel for the new level, now
        // unlocked and buyable.
        NGUIStandIn.Click(l_bar);
        Assert.False(Scene.Get<GameObject>(l_health, "m_lockUpgradeRoot").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_health, "m_upgradeEventRoot").activeSelf);
        l_health.OnBuyClicked();
        // No step runs, so the bought upgrade is still the next one, now purchased.
        Assert.True(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.NextHealthUpgrade.IsPurchased);
    }

    [Fact]
    public void SpecialLevelsAreDeliveredAtOnceAndUnlockWithTheZombieLevel()
    {
        // With brute_1 at level 1, the second special shows Lvl 3 as its lock.
        LabScene l_lab = OpenLab(0, 1000, eStoreTab.Zombies, "brute_1", 1);
        Zombie l_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        OpenFirstZombie(l_lab);
        LabZombieSpecialHandler l_specials = l_lab.Part<LabZombieSpecialHandler>();
        LabSpecialStructure[] l_buttons = Scene.Get<LabSpecialStructure[]>(l_specials, "m_specials");
        NGUIStandIn.Click(Scene.Get<GameObject>(l_buttons[1], "m_buttonObj"));
        Assert.Equal("Lvl 3", Scene.Get<UILabel>(l_specials, "m_labUpgradeLockMsg").text);

        NGUIStandIn.Click(Scene.Get<GameObject>(l_buttons[0], "m_buttonObj"));
        // Two buys of the first special cost 1000 - 400 = 600 silver and take it and the zombie to
        // level 3 with no step run, which makes the second special upgradable.
        l_specials.OnBuyClicked();
        l_specials.OnBuyClicked();
        Assert.Equal(400, GameManager.Instance.PlayerProfile.Currency.SilverCoins);
        Assert.Equal("brute_1_Special_moves_sp_1level_3", l_zombie.SpecialList[0].CurrentUpgrade.Key);
        Assert.Equal(3, l_zombie.ZombieLevel);
        Assert.Equal(LabZombieSpecialHandler.eSpecialStates.Upgradable, l_buttons[1].SpState);
    }

    [Fact]
    public void BrainPowerIsRefilledForItsCostAndItsNextLevelBought()
    {
        // At level 4 with 30 gold, the brain power panel asks 20 gold; paying leaves 10 and seven
        // of seven slots filled.
        LabScene l_lab = OpenLab(30, 0, eStoreTab.Zombies, "brute_1", 4);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        OpenFirstZombie(l_lab);
        LABZombieBrainPowerUpgradeController l_energy = l_lab.Part<LABZombieBrainPowerUpgradeController>();
        UILabel l_price = Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_energy, "m_buyBtn"), "m_labPrice");
        NGUIStandIn.Click(Scene.Get<GameObject>(l_energy, "m_buttonObj"));
        Assert.Equal("20", l_price.text);
        l_energy.OnBuyClicked();
        Assert.Equal(10, l_profile.Currency.GoldCoins);
        Assert.Equal(7, l_profile.BrainPowerFilledSlots);
        Assert.Equal(7, l_profile.CurrentLevelTotalSlots);

        // Emptying five slots drops the refill price to 6, and paying leaves 10 - 6 = 4 with all
        // seven filled again.
        l_profile.BrainPowerFilledSlots = 2;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_energy, "m_buttonObj"));
        Assert.Equal("6", l_price.text);
        l_energy.OnBuyClicked();
        Assert.Equal(4, l_profile.Currency.GoldCoins);
        Assert.Equal(7, l_profile.BrainPowerFilledSlots);
    }

    [Fact]
    public void UpgradeAllPaysEachReachableLevelAndDeliversItAtOnce()
    {
        // Wrangler level 9 with ample currency lets the upgrade-all button show and pay for every
        // reachable level.
        LabScene l_lab = OpenLab(100, 10000, eStoreTab.Zombies, "brute_1", 9);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        Zombie l_zombie = l_profile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        OpenFirstZombie(l_lab);
        LabZombieAllUpgradeHandler l_upgradeAll = l_lab.Part<LabZombieAllUpgradeHandler>();
        Assert.True(l_upgradeAll.gameObject.activeSelf);

        l_upgradeAll.UpgradeAll();
        // Specials 3 x 2000, health levels 2 to 4 (500 + 300 + 450) and brain power levels 2 and 3 (20 + 40 gold).
        Assert.Equal(2750, l_profile.Currency.SilverCoins);
        Assert.Equal(40, l_profile.Currency.GoldCoins);
        // Silver ends at 10000 - 6000 - 1250 = 2750 and gold at 100 - 60 = 40. Health rises 100
        // per level, from 1000 to 1300, and the next level stays locked. Ten brain slots and
        // zombie level 16 follow, and the button hides.
        Assert.Equal(1300, l_zombie.Health);
        Assert.True(l_zombie.NextHealthUpgrade.IsLocked);
        Assert.Equal(10, l_profile.CurrentLevelTotalSlots);
        Assert.Equal(16, l_zombie.ZombieLevel);
        Assert.False(l_upgradeAll.gameObject.activeSelf);
    }

    [Fact]
    public void DeliveredUpgradesAreNotDeliveredAgainAfterARestart()
    {
        LabScene l_lab = OpenLab(30, 2000, eStoreTab.Zombies, "brute_1", 4);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        OpenFirstZombie(l_lab);
        LabZombieHealthUpgradeController l_health = l_lab.Part<LabZombieHealthUpgradeController>();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_health, "m_buttonObj"));
        l_health.OnBuyClicked();
        LABZombieBrainPowerUpgradeController l_energy = l_lab.Part<LABZombieBrainPowerUpgradeController>();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_energy, "m_buttonObj"));
        l_energy.OnBuyClicked();
        // Health and brain power are both bought, then 1805 steps deliver them; the XP afterwards
        // is kept to compare after the restart.
        GameBoot.Step(1805);
        int l_xp = l_profile.XpInfo.XP;
        Assert.Equal(2, l_profile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.ZombieLevel);

        GameBoot.Quit();
        // The relaunch uses the same folder and the same number of steps, and health, level, XP
        // and slots are each expected unchanged, so nothing is delivered twice.
        GameBoot.Launch(3);
        GameBoot.Step(1805);
        // The profile is read again because l_profile belongs to the launch before the restart.
        l_profile = GameManager.Instance.PlayerProfile;
        Zombie l_zombie = l_profile.ZombieConfigMgr.GetZombieConfigByKey("brute_1").MyZombie;
        Assert.Equal(1100, l_zombie.Health);
        Assert.Equal(2, l_zombie.ZombieLevel);
        Assert.Equal(l_xp, l_profile.XpInfo.XP);
        Assert.Equal(7, l_profile.CurrentLevelTotalSlots);
        Assert.True(l_profile.CurrentBrainPower.IsDelivered);
    }

    [Fact]
    public void EquipmentStoreBuysEquipsUpgradesAndUnequipsAWeapon()
    {
        // The weapons tab at level 2, with 50 gold and 1000 silver, lists three weapons.
        LabScene l_lab = OpenLab(50, 1000, eStoreTab.Weapons, "brute_1", 2);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        List<LabEquipmentItemStructure> l_cards = l_lab.EquipmentCards();
        Assert.Equal(new[] { "weapon_1", "weapon_2", "weapon_3" }, l_cards.ConvertAll(c => c.Key));

        NGUIStandIn.Click(l_cards[0].gameObject);
        LabEquipmentStatsScreenController l_stats = l_lab.EquipmentStats;
        Assert.Equal(LabEquipmentController.eEquipmentStates.StatsScreen, l_lab.Store.LabEquipmentScreenController.EquipState);
        Assert.Equal("500", Scene.Get<UILabel>(l_stats, "m_softCostLabel").text);
        // Buying with silver leaves 1000 - 500 = 500.
        l_stats.OnSoftBuyClicked();
        Equipment l_weapon = l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_1");
        Assert.True(l_weapon.IsPurchased);
        Assert.Equal(500, l_profile.Currency.SilverCoins);

        l_stats.OnEquipClicked();
        Assert.Same(l_weapon, l_profile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon);
        Assert.Equal("4", Scene.Get<UILabel>(l_stats, "m_upgradeCostLabel").text);
        // The upgrade takes 4 gold, 50 - 4 = 46, and LevelIndex 1 shows as LVL 2, the index plus
        // one.
        l_stats.OnUpgradeClicked();
        Assert.Equal(46, l_profile.Currency.GoldCoins);
        Assert.Equal(1, l_weapon.CurrentUpgrade.LevelIndex);
        Assert.Equal("LVL 2", Scene.Get<UILabel>(l_stats, "m_level").text);

        // The equip button toggles: a second press on the equipped weapon leaves the zombie with
        // none.
        l_stats.OnEquipClicked();
        Assert.Null(l_profile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon);
    }

    [Fact]
    public void EquipmentIsEquippedOnlyOnACompatibleZombie()
    {
        LabScene l_lab = OpenLab(100, 0, eStoreTab.Armors, "brute_1", 4);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        Assert.Equal(new[] { "armor_1", "armor_2", "armor_3" }, l_lab.EquipmentCards().ConvertAll(c => c.Key));

        // armor_2 is brute_2's: owned, it is listed but cannot be put on brute_1.
        NGUIStandIn.Click(l_lab.EquipmentCards()[1].gameObject);
        LabEquipmentStatsScreenController l_stats = l_lab.EquipmentStats;
        // Buying armor_2 with gold costs 100 - 83 = 17, and the equip button stays hidden because
        // brute_1 cannot wear it.
        l_stats.OnHardBuyClicked();
        Assert.Equal(83, l_profile.Currency.GoldCoins);
        Assert.False(Scene.Get<GameObject>(l_stats, "m_equipBtn").activeSelf);
        Assert.False(l_lab.Store.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie("armor_2", eStoreTab.Armors));
        Assert.True(l_lab.Store.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie("armor_1", eStoreTab.Armors));

        // A weapon of another class is not compatible either.
        Assert.False(l_lab.Store.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie("weapon_4", eStoreTab.Weapons));
        Assert.True(l_lab.Store.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie("weapon_2", eStoreTab.Weapons));
    }

    [Fact]
    public void DurabilityIsRechargedForItsCost()
    {
        LabScene l_lab = OpenLab(0, 300, eStoreTab.Weapons, "brute_1", 1);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        Equipment l_weapon = l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_1");
        NGUIStandIn.Click(l_lab.EquipmentCards()[0].gameObject);
        // Gold is set to 8 just before weapon_1 is bought with gold; its durability is then
        // emptied and a frame runs.
        l_profile.Currency.GoldCoins = 8;
        l_lab.EquipmentStats.OnHardBuyClicked();
        l_weapon.BattleSlots = 0;
        GameBoot.Step(1);

        LabEquipmentBattleUseUpgradeController l_durability = l_lab.Part<LabEquipmentBattleUseUpgradeController>();
        NGUIStandIn.Click(Scene.Get<BattleUseStructure>(l_durability, "m_upgradeBarStructure").gameObject);
        Assert.Equal("100", Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_durability, "m_rechargeBtnEnergy"), "m_labPrice").text);
        // Recharging fills three slots for 100 silver, 300 - 100 = 200, and the bar shows 3/3.
        l_durability.OnBattleUseRechargeClicked();
        Assert.Equal(3, l_weapon.BattleSlots);
        Assert.Equal(200, l_profile.Currency.SilverCoins);
        Assert.Equal("3/3", Scene.Get<UILabel>(Scene.Get<BattleUseStructure>(l_durability, "m_upgradeBarStructure"), "m_slotsLabel").text);
    }

    [Fact]
    public void DurabilityAlertOffersTheRechargeOfWhatRanOutOrWasUsedAndAllForTheirSum()
    {
        LabScene l_lab = OpenLab(0, 300, eStoreTab.Weapons, "brute_1", 1);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        AbstractZombieConfig l_config = l_profile.ZombieConfigMgr.SelectedZombieConfig;
        foreach (Equipment l_item in new[] { l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_1"), l_profile.Inventory.ArmorMgr.GetArmorFromKey("armor_1") })
        {
            // Both items are unlocked and owned directly, equipped, and left at 0 and 1 slots,
            // with silver reset to 300.
            l_item.IsLocked = false;
            l_item.IsPurchased = true;
        }
        l_config.SetEquippedWeaponFromKey("weapon_1");
        l_config.SetEquippedArmorFromKey("armor_1");
        l_config.MyWeapon.BattleSlots = 0;
        l_config.MyArmor.BattleSlots = 1;
        l_profile.Currency.SilverCoins = 300;

        // As the lab does on entry from the pre-fight screen.
        EquipmentDurabilityAlertController l_check = l_lab.Store.EquipmentDurabilityPopupCondition;
        Assert.True(l_check.CheckForInsufficientDurabilityAlertForEquipment(eMenuStates.PRE_FIGHT, l_lab.Menu.Menu));
        // The recharge handler is hooked up after the check has opened the alert, before any of
        // its buttons are pressed.
        l_check.RechargeClicked = l_lab.Store.OnRechargeBattleUseEquipment;
        InsufficientDurabilityAlert l_alert = Assert.IsType<InsufficientDurabilityAlert>(l_lab.Menu.Popups.CurrentPopup);
        GameBoot.Step(1);
        Assert.Equal("100", Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_alert, "m_btnWeaponRecharge"), "m_labPrice").text);
        Assert.Equal("100", Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_alert, "m_btnArmorRecharge"), "m_labPrice").text);
        // Each item's recharge costs 100, and the all button asks their sum, 200.
        Assert.Equal("200", Scene.Get<UILabel>(Scene.Get<UIBuyBtnHandler>(l_alert, "m_btnRechargeAll"), "m_labPrice").text);

        l_alert.OnRechargeWeaponClicked();
        Assert.Equal(3, l_config.MyWeapon.BattleSlots);
        Assert.Equal(200, l_profile.Currency.SilverCoins);
        // After the weapon recharge, silver is 300 - 100 = 200, and the check no longer raises the
        // alert while the armor is still at one slot.
        Assert.False(l_check.CheckForInsufficientDurabilityAlertForEquipment(eMenuStates.PRE_FIGHT, l_lab.Menu.Menu));
    }
}
