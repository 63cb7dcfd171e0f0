/*
 * Tests for the lab's tutorials (zombie store, upgrade, weapon, armour) and the sunshine tutorial.
 * The nested LabTutorials builds a LabScene, wires each tutorial manager and phase to the lab's
 * objects by field name through Scene.Set, then opens the lab. Static helpers bring the saved
 * player to a tutorial stage by launching, editing the stage and flags, quitting and launching
 * again. Each test then advances frames with GameBoot.Step or StepUntil, clicks through
 * NGUIStandIn.Click, and checks silver, stage and saved flags, often once more after a relaunch. A
 * LabTutorials must be built after a launch, since LabScene needs a started game.
 */
using System.Collections.Generic;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The menu's tutorials, from the lab scene's objects, and the rules they rest on.</summary>
public class MenuTutorialTests
{
    /// <summary>
    /// The lab with the menu's tutorials as the menu holds them: the menu tutorial manager on the lab's screen, the
    /// zombie store tutorial on the menu with its step managers (store, upgrade, weapon, armour), their phases, messages and pointers, all
    /// inactive until a step starts; the menu opened on the lab where the last screen left it.
    /// </summary>
    class LabTutorials
    {
        public readonly LabScene Lab;
        public readonly MenuFTUEManager Manager;
        public readonly ZombieStoreFtue Steps;
        public readonly ZombieStoreFtueManager Store;
        public readonly ZombieUpGradeFtueManager Upgrade;
        public readonly HealthUpgrade Health;
        public readonly ZombieWeaponFtueManager Weapon;
        public readonly ZombieArmorFtueManager Armor;
        /// <summary>
        /// Both OK buttons start hidden. The tests poll them with StepUntil to tell when a phase
        /// has reached the step that waits for an OK.
        /// </summary>
        public readonly GameObject UpgradeOk;
        public readonly GameObject WeaponOk;

        /// <summary>
        /// Order matters here. Colliders go on the prefabs and tabs, every manager and phase is
        /// wired, and Manager is activated. Lab.Open comes last, so the tutorials are complete when
        /// the lab's first frames run.
        /// </summary>
        public LabTutorials()
        {
            Lab = new LabScene();
            // The lab screen's root is the store's parent. The menu tutorial manager goes there
            // rather than on the menu.
            Component l_root = Lab.Store.transform.parent;
            LabTabButton[] l_tabs = Scene.Get<LabTabButton[]>(Lab.Store.OptionsController, "m_labButtons");
            UIGrid l_zombieGrid = Scene.Get<UIGrid>(Lab.Part<LabSelectionScreenController>(), "m_gridZombies");
            Scene.Get<GameObject>(Lab.Part<LabSelectionScreenController>(), "m_zombiePrefAbs").AddComponent<BoxCollider>();
            Scene.Get<GameObject>(Lab.Part<LabEquipmentselectionScreen>(), "m_equipmentPrefAbs").AddComponent<BoxCollider>();
            System.Array.ForEach(l_tabs, t => t.gameObject.AddComponent<BoxCollider>());
            // Created inactive and activated only once its fields and those of Steps are set.
            Manager = Scene.Create<MenuFTUEManager>("MenuFtue", l_root);
            // On the menu, so that it hears the lab's first screen.
            Steps = Scene.Activate(Scene.Create<ZombieStoreFtue>("ZombieStoreFtue", Lab.Menu.Menu));
            // The four step managers stay inactive under Steps until their step starts.
            Store = Scene.Create<ZombieStoreFtueManager>("StoreFtue", Steps);
            Upgrade = Scene.Create<ZombieUpGradeFtueManager>("UpgradeFtue", Steps);
            Weapon = Scene.Create<ZombieWeaponFtueManager>("WeaponFtue", Steps);
            Armor = Scene.Create<ZombieArmorFtueManager>("ArmorFtue", Steps);
            Set(Manager, "m_menuUIController", Lab.Menu.Menu, "m_zombieStoreFtue", Steps, "m_backButton", TopBar("m_backBtn"));
            // Tab buttons are picked from the tab array by eStoreTab index, and the top bar
            // buttons by their field name. Each Pointer call makes a separate CallToAction, so the
            // four pointers here are distinct objects.
            Set(Steps, "m_menuFtueMag", Manager, "m_ZombieNewButton", l_tabs[(int)eStoreTab.New].gameObject, "m_ZombieButton", l_tabs[(int)eStoreTab.Zombies].gameObject,
                "m_ZombieWeaponButton", l_tabs[(int)eStoreTab.Weapons].gameObject, "m_ZombieArmorButton", l_tabs[(int)eStoreTab.Armors].gameObject,
                "m_NextButton", l_tabs[(int)eStoreTab.Next].gameObject, "m_zombieStoreFtue", Store, "m_zombieWeaponFtue", Weapon, "m_zombieArmorFtue", Armor,
                "m_zombieUpGradeFtue", Upgrade, "m_TopBarControl", Lab.Store.LabEquipmentScreenController, "m_ZombieHealth", Lab.Part<LabZombieHealthUpgradeController>(),
                "m_grid", l_zombieGrid, "m_Achivement", TopBar("m_achievementsBtn"), "m_profile", TopBar("m_playerProfileBtn"), "m_iapStore", TopBar("m_storeBtn"),
                "m_inbox", TopBar("m_InboxBtn"), "m_BackButton", TopBar("m_backBtn"), "m_BackButtonCallToAction", Pointer(Steps), "m_NextButtonCallToAction", Pointer(Steps),
                "m_weaponCall", Pointer(Steps), "m_armorCall", Pointer(Steps));
            Scene.Activate(Manager);

            // The same toggle controller is handed to both the store and the upgrade managers.
            ZombieStatsScreenToggleController l_toggle = Scene.Get<ZombieStatsScreenToggleController>(Lab.ZombieStats, "m_toggleController");
            // Both store phases share this one message.
            FTUEMessage l_message = FtueWidgets.Message(Store);
            // Phase 1 points at stalker_1 on the Zombies tab of the zombie grid. Phase 2 points at
            // the buy button. The test reads phase 2 back as index 1 of this list.
            Set(Store, "m_zombieStoreFtue", Steps, "m_ToggleControl", l_toggle, "m_phaseList", new List<FtuePhaseBase>
            {
                Phase<StoreFtuePhase1>(Store, "m_npcMessage", l_message, "m_message", "STORE_FTUE01", "m_tab", eStoreTab.Zombies, "m_grid", l_zombieGrid, "m_cardKey", "stalker_1", "m_cardCTA", Pointer(Store)),
                Phase<StoreFtuePhase2>(Store, "m_npcMessage", l_message, "m_message", "STORE_FTUE02", "m_buyCallToAction", Pointer(Store)),
            });

            // The zombie stats screen's tabs: brain power, health and the first special.
            LabZombieHealthUpgradeController l_health = Lab.Part<LabZombieHealthUpgradeController>();
            LabZombieSpecialHandler l_specials = Lab.Part<LabZombieSpecialHandler>();
            GameObject l_sp1 = Scene.Get<LabSpecialStructure[]>(l_specials, "m_specials")[0].gameObject;
            TabController l_statTabs = Scene.Create<TabController>("StatTabs", Lab.ZombieStats);
            // The stats screen holds no energy object, so a bare one is made under the tab group
            // for the first tab.
            GameObject l_energy = new GameObject("Energy");
            l_energy.transform.parent = l_statTabs.transform;
            // The tab order is energy, health, first special. The upgrade test checks Toggled in
            // this order as {false, true, false}. The third tab reuses the special's own
            // SPTapButton instead of adding a ZombieLabel.
            Scene.Set(l_statTabs, "m_tabs", new TabButton[] { Tab(l_energy, ZombieLabel.ZombieTab.ENERGY), Tab(Scene.Get<GameObject>(l_health, "m_buttonObj"), ZombieLabel.ZombieTab.HEALTH), Scene.Get<SPTapButton>(l_sp1.GetComponent<LabSpecialStructure>(), "m_tab") });
            Scene.Activate(l_statTabs);
            // The health phase gets pointers parented to the health buy button, the special's buy
            // button and the first special. It also gets a skip-timer pointer and a one-element
            // indicator array.
            Health = Phase<HealthUpgrade>(Upgrade, "m_UpGradeManager", Upgrade, "m_ZombieHealth", l_health, "m_ZombieSpecial", l_specials, "m_tabController", l_statTabs,
                "m_UpgradebuyCallToAction", Pointer(Upgrade, Scene.Get<UIBuyBtnHandler>(l_health, "m_buyBtn").gameObject),
                "m_Sp1BuyCallToAction", Pointer(Upgrade, Scene.Get<UIBuyBtnHandler>(l_specials, "m_buyBtn").gameObject),
                "m_SkipTimer", Pointer(Upgrade), "m_spbuttonCallToAction", Pointer(Upgrade, l_sp1), "m_indicator", new[] { Pointer(Upgrade) });
            // The OK buttons show with their message's animation.
            UpgradeOk = Scene.Get<GameObject>(Health, "m_OkButton");
            UpgradeOk.SetActive(false);
            // Only the first NPC message is built with UpgradeOk. The later message has no OK
            // button of its own.
            Set(Health, "m_npcMessage", FtueWidgets.Message(Health), "m_firstNpcMessage", FtueWidgets.Message(Health, UpgradeOk));
            // The bio button and the two bars get a UIButton or UIWidget plus a collider, so the
            // phase has clickable widgets on them.
            Scene.Get<GameObject>(Health, "m_BioButton").AddComponent<UIButton>().gameObject.AddComponent<BoxCollider>();
            foreach (string l_bar in new[] { "m_Health", "m_Special" })
            {
                Scene.Get<GameObject>(Health, l_bar).AddComponent<UIWidget>().gameObject.AddComponent<BoxCollider>();
            }
            // The upgrade manager runs only the health phase.
            Set(Upgrade, "m_zombieStoreFtue", Steps, "m_ToggleControl", l_toggle, "m_phaseList", new List<FtuePhaseBase> { Health });

            // The last weapon phase is built first. Its OK button goes into the message made next,
            // which all three weapon phases and the manager share.
            WeaponFtuePhase3 l_done = Phase<WeaponFtuePhase3>(Weapon, "m_Manager", Weapon);
            WeaponOk = Scene.Get<GameObject>(l_done, "m_okButton");
            WeaponOk.SetActive(false);
            l_message = FtueWidgets.Message(Weapon, WeaponOk);
            WeaponFtuePhase1 l_card = Phase<WeaponFtuePhase1>(Weapon, "m_manager", Weapon, "m_npcMessage", l_message, "m_equipmentSelectionScreen", Lab.Part<LabEquipmentselectionScreen>(),
                "m_cardCTA", Pointer(Weapon), "m_callToAction", Pointer(Weapon), "m_zombieButton", l_tabs[(int)eStoreTab.Zombies].gameObject);
            // Set only now, because the message exists only after the OK button was taken from
            // this phase.
            Scene.Set(l_done, "m_npcMessage", l_message);
            // The phase order is card pick, buy, done. The first phase is also given separately as
            // m_phase1. Resume tests read index 1 as the buy phase.
            Set(Weapon, "m_zombieStoreFtue", Steps, "m_npcMessage", l_message, "m_toggleControl", Lab.EquipmentStats, "m_TopBarControl", Lab.Store.LabEquipmentScreenController,
                "m_phase1", l_card, "m_phaseList", new List<FtuePhaseBase>
                {
                    l_card, Phase<WeaponFtuePhase2>(Weapon, "m_Manager", Weapon, "m_StateControl", Lab.EquipmentStats, "m_npcMessage", l_message, "m_callToAction", Pointer(Weapon)), l_done
                });

            // The armour tutorial reuses the store's pick phase on the Armors tab with no grid, as
            // its single phase.
            Set(Armor, "m_zombieStoreFtue", Steps, "m_phaseList", new List<FtuePhaseBase> { Phase<StoreFtuePhase1>(Armor, "m_npcMessage", FtueWidgets.Message(Armor), "m_message", "ARMOR_FTUE01", "m_tab", eStoreTab.Armors, "m_cardCTA", Pointer(Armor)) });
            Lab.Open();
        }

        /// <summary>
        /// The top bar's button object for a field name such as m_backBtn.
        /// </summary>
        GameObject TopBar(string a_button)
        {
            return Scene.Get<GameObject>(Lab.Menu.TopBar, a_button);
        }

        /// <summary>A phase under its manager, with the menu tutorial manager and the fields given.</summary>
        T Phase<T>(Component a_manager, params object[] a_fields) where T : FtuePhaseBase
        {
            // The callers pass any manager back-reference (m_UpGradeManager, m_Manager, m_manager)
            // among a_fields. Every phase also gets the menu tutorial manager.
            T l_phase = FtueWidgets.Phase<T>(a_manager, null);
            Scene.Set(l_phase, "m_menuFtueMag", Manager);
            Set(l_phase, a_fields);
            return l_phase;
        }

        /// <summary>
        /// a_fields alternates field names and values. For example, Set(x, "a", 1, "b", 2) sets a
        /// to 1, then b to 2. An odd count throws on the missing value, and a non-string name
        /// throws on the cast.
        /// </summary>
        static void Set(object a_target, params object[] a_fields)
        {
            for (int i = 0; i < a_fields.Length; i += 2)
            {
                Scene.Set(a_target, (string)a_fields[i], a_fields[i + 1]);
            }
        }

        /// <summary>
        /// A fresh pointer under a_parent. m_Parent is set to a_target, which stays null when none
        /// is given.
        /// </summary>
        static CallToAction Pointer(Component a_parent, GameObject a_target = null)
        {
            CallToAction l_pointer = Scene.Create<CallToAction>("Pointer", a_parent);
            l_pointer.m_Parent = a_target;
            return l_pointer;
        }

        /// <summary>
        /// Adds a ZombieLabel to an existing object, fills its engine and NGUI references, and sets
        /// which zombie stats tab it stands for.
        /// </summary>
        static ZombieLabel Tab(GameObject a_object, ZombieLabel.ZombieTab a_tab)
        {
            ZombieLabel l_tab = a_object.AddComponent<ZombieLabel>();
            Scene.Fill(l_tab);
            Scene.Set(l_tab, "m_tab", a_tab);
            return l_tab;
        }
    }

    /// <summary>A started game as the tutorial fight leaves it, relaunched: the menu asked for on the lab.</summary>
    static GameManager AfterTheTutorialFight()
    {
        // A new data folder, so no earlier test's save carries over.
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        // The stage is set to the tutorial fight's result and saved by quitting. The second launch
        // must then send the menu to the lab, as the assertion checks.
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_RESULT;
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.Equal(eMenuStates.LAB, GameManager.Instance.MenuConfigObj.StartStateForMenu);
        return GameManager.Instance;
    }

    [Fact]
    public void ZombieStoreTutorialPointsAtTheZombieToBuyAndLeadsToTheUpgradeTutorial()
    {
        GameManager l_game = AfterTheTutorialFight();
        // Gives the player silver for the stalker_1 purchase made below.
        l_game.PlayerProfile.Currency.SilverCoins = 2000;
        LabTutorials l_ftue = new LabTutorials();
        // Five frames let the store tutorial start on the lab.
        GameBoot.Step(5);

        // The store tutorial lists the stalkers with only stalker_1 to pick.
        Assert.True(l_ftue.Store.gameObject.activeSelf);
        List<LabZombieItemStructure> l_cards = l_ftue.Lab.ZombieCards();
        Assert.Equal(new[] { "stalker_1", "stalker_2" }, l_cards.ConvertAll(c => c.Key));
        // The tutorial lets only stalker_1 through, so the click on the other stalker must fail.
        Assert.False(NGUIStandIn.Click(l_cards[1].gameObject));
        Assert.True(NGUIStandIn.Click(l_cards[0].gameObject));
        GameBoot.Step(1);
        StoreFtuePhase2 l_buy = Scene.Get<List<FtuePhaseBase>>(l_ftue.Store, "m_phaseList")[1] as StoreFtuePhase2;
        Assert.True(l_buy.gameObject.activeSelf);
        Assert.True(Scene.Get<CallToAction>(l_buy, "m_buyCallToAction").gameObject.activeSelf);

        // Bought: the store tutorial is over for good and the upgrade tutorial starts.
        ZombieStatsScreenToggleController l_statsButtons = Scene.Get<ZombieStatsScreenToggleController>(l_ftue.Lab.ZombieStats, "m_toggleController");
        // The path to buying runs through the stats screen's bio button, then the bio toggle's
        // silver buy button.
        NGUIStandIn.Click(Scene.Get<GameObject>(l_statsButtons, "m_bioNonPurchased"));
        LabZombieBioController l_bio = l_ftue.Lab.Part<LabZombieBioController>();
        NGUIStandIn.Click(Scene.Get<UIBuyBtnHandler>(Scene.Get<LabZombieBioToggleController>(l_bio, "m_taggleScreenController"), "m_softNonPurchased").gameObject);
        Assert.True(l_game.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey("stalker_1").IsPurchased);
        Assert.False(l_game.ISZombieStoreFTUE);
        Assert.False(l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreState);
        // Two frames let the upgrade tutorial start after the store tutorial ends.
        GameBoot.Step(2);
        Assert.True(l_ftue.Health.gameObject.activeSelf);
        Assert.Equal(eFtuePhases.FTUE_ZOMBIE_UPGRADE, l_game.MyFtueManager.CurrentStage);
    }

    /// <summary>A player who bought stalker_1, relaunched at the upgrade stage, at level 3 (its first health upgrade's).</summary>
    static GameManager AtTheUpgradeTutorial()
    {
        GameManager l_game = AfterTheTutorialFight();
        // Selected and saved, so the relaunch restores a purchased stalker_1.
        FightScene.SelectZombie("stalker_1");
        l_game.PlayerProfile.SaveAllPlayerData();
        l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreState = false;
        // Both the saved store state and the current stage point at the upgrade step, so the
        // launch resumes there.
        l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.ZOMBIE_UPGRADE;
        l_game.MyFtueManager.CurrentStage = eFtuePhases.FTUE_ZOMBIE_UPGRADE;
        GameBoot.Quit();
        GameBoot.Launch(3);
        XPInfo l_xp = GameManager.Instance.PlayerProfile.XpInfo;
        // Each pass adds exactly what the current XP step is missing. For example, 40 XP of a 100
        // step gets 60. The loop ends once the player level reaches 3.
        while (GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel < 3)
        {
            l_xp.IncrementXP(l_xp.XPStep - l_xp.XP);
        }
        return GameManager.Instance;
    }

    [Fact]
    public void ZombieUpgradeTutorialGrantsTheUpgradeOnceAndEndsTheTutorials()
    {
        GameManager l_game = AtTheUpgradeTutorial();
        // On the zombie's stats, the tutorial starts and grants the next health upgrade and special.
        Zombie l_zombie = l_game.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        Assert.Equal("stalker_1", l_zombie.Key);
        int l_silver = l_game.PlayerProfile.Currency.SilverCoins;
        // The expected grant is the next health upgrade's silver cost plus the next upgrade of the
        // first special. With costs of 300 and 200, the balance must end at l_silver + 500. It is
        // computed before LabTutorials is built, because the tutorial pays the grant once it
        // starts.
        int l_grant = (int)l_zombie.NextHealthUpgrade.Cost.SilverCoins + (int)l_zombie.SpecialList[0].GetNextUpgrade(l_zombie.SpecialList[0].CurrentUpgrade.Key).Cost.SilverCoins;
        LabTutorials l_ftue = new LabTutorials();
        Assert.True(StepUntil(() => l_ftue.UpgradeOk.activeSelf));
        Assert.Equal(l_silver + l_grant, l_game.PlayerProfile.Currency.SilverCoins);
        Assert.True(l_game.MyFtueManager.FtuePrefData.SetGetZombieUpgradeCurrency);

        // Okay, the health tab, buy, rush the delivery with the gold given for it.
        NGUIStandIn.Click(l_ftue.UpgradeOk);
        // One frame lets the phase move on after the OK.
        GameBoot.Step(1);
        LabZombieHealthUpgradeController l_health = l_ftue.Lab.Part<LabZombieHealthUpgradeController>();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_health, "m_buttonObj"));
        // Only the health tab shows selected, though the tabs woke after their controller.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(Scene.Get<TabController>(l_ftue.Health, "m_tabController").Tabs, t => t.Toggled));
        Assert.True(Scene.Get<CallToAction>(l_ftue.Health, "m_UpgradebuyCallToAction").gameObject.activeSelf);
        // The first buy takes the health upgrade's silver, so the balance drops by that cost
        // alone.
        l_health.OnBuyClicked();
        Assert.Equal(l_silver + l_grant - (int)l_zombie.NextHealthUpgrade.Cost.SilverCoins, l_game.PlayerProfile.Currency.SilverCoins);
        Assert.True(StepUntil(() => Scene.Get<CallToAction>(l_ftue.Health, "m_SkipTimer").gameObject.activeSelf));
        int l_level = l_zombie.ZombieLevel;
        // The second buy on the same controller rushes the delivery, which raises the zombie's
        // level by one.
        l_health.OnBuyClicked();
        Assert.Equal(l_level + 1, l_zombie.ZombieLevel);

        // The rating, then the tutorials are over and saved so.
        Assert.True(StepUntil(() => l_ftue.UpgradeOk.activeSelf));
        NGUIStandIn.Click(l_ftue.UpgradeOk);
        Assert.False(l_ftue.Health.gameObject.activeSelf);
        Assert.False(l_game.ISZombieUpGradeFTUE);
        Assert.Equal(eFtuePhases.FTUE_COMPLET, l_game.MyFtueManager.CurrentStage);
        // The relaunch checks that the end of the tutorials was saved, not just held in memory.
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.False(GameManager.Instance.ISZombieUpGradeFTUE);
        Assert.Equal(eFtuePhases.FTUE_COMPLET, GameManager.Instance.MyFtueManager.CurrentStage);
    }

    /// <summary>
    /// The condition is checked before each frame, so an already true condition costs no frames.
    /// After a_maxFrames frames, the result is whatever the last check gives. With the default of
    /// 300, a condition never met returns false after 300 steps.
    /// </summary>
    static bool StepUntil(System.Func<bool> a_done, int a_maxFrames = 300)
    {
        for (int i = 0; i < a_maxFrames && !a_done(); i++)
        {
            GameBoot.Step(1);
        }
        return a_done();
    }

    /// <summary>A player with stalker_1 past the upgrade tutorial, whose prefight boost tutorial a boost grant skipped,
    /// relaunched; the prefight's weapon or armour
    /// button leaves the lab listing the items to buy on a_tab.</summary>
    static GameManager AtTheEquipmentTutorials(eStoreTab a_tab)
    {
        GameManager l_game = AfterTheTutorialFight();
        FightScene.SelectZombie("stalker_1");
        l_game.PlayerProfile.SaveAllPlayerData();
        // The upgrade tutorial is marked done and the boost tutorial skipped. The skip is needed
        // because the weapon and armour tabs stay closed until the boost tutorial is done.
        l_game.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        l_game.MyFtueManager.FtuePrefData.SetGetZombieUpGradeState = false;
        l_game.SkipBoostFTUE();
        GameBoot.Quit();
        GameBoot.Launch(3);
        // Set after the launch, in memory. The lab opened next reads them as the prefight button
        // leaves them.
        GameManager.Instance.MenuConfigObj.SelectTabInStore = a_tab;
        GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.ITEMS_TO_PURCHASE;
        return GameManager.Instance;
    }

    [Fact]
    public void WeaponTutorialGivesTheCheapestWeaponsPriceAndEndsWithItsFlag()
    {
        GameManager l_game = AtTheEquipmentTutorials(eStoreTab.Weapons);
        int l_silver = l_game.PlayerProfile.Currency.SilverCoins;
        LabTutorials l_ftue = new LabTutorials();
        // Waiting on phase 0 lets the tutorial reach the card pick before any click.
        Assert.True(StepUntil(() => Scene.Get<List<FtuePhaseBase>>(l_ftue.Weapon, "m_phaseList")[0].gameObject.activeSelf));
        Assert.Equal(eFtuePhases.FTUE_ZOMBIE_WEAPON, l_game.MyFtueManager.CurrentStage);
        Equipment l_weapon = l_game.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(l_ftue.Weapon.WeaponKey);
        List<LabEquipmentItemStructure> l_cards = l_ftue.Lab.EquipmentCards();
        // Any card but the tutorial's weapon, whose click the tutorial must refuse.
        LabEquipmentItemStructure l_other = l_cards.Find(c => c.Key != l_weapon.Key);
        Assert.False(NGUIStandIn.Click(l_other.gameObject));
        Assert.True(NGUIStandIn.Click(l_cards.Find(c => c.Key == l_weapon.Key).gameObject));

        // Its price is given once, bought, equipped: the tutorial ends.
        GameBoot.Step(30);
        // After the pick, the weapon's silver price has been added to the balance.
        Assert.Equal(l_silver + (int)l_weapon.Cost.SilverCoins, l_game.PlayerProfile.Currency.SilverCoins);
        l_ftue.Lab.EquipmentStats.OnSoftBuyClicked();
        GameBoot.Step(30);
        // The buy takes back exactly the granted price, leaving the starting balance.
        Assert.Equal(l_silver, l_game.PlayerProfile.Currency.SilverCoins);
        l_ftue.Lab.EquipmentStats.OnEquipClicked();
        Assert.True(StepUntil(() => l_ftue.WeaponOk.activeSelf));
        Assert.False(l_game.ISZombieWeaponFTUE);
        Assert.False(l_game.MyFtueManager.FtuePrefData.SetGetZombieWeaponState);
        NGUIStandIn.Click(l_ftue.WeaponOk);
        Assert.Equal(eFtuePhases.FTUE_COMPLET, l_game.MyFtueManager.CurrentStage);
        Assert.Equal(l_weapon, l_game.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon);
    }

    [Fact]
    public void ArmourTutorialRunsItsPhasesAndEndsWithItsFlag()
    {
        GameManager l_game = AtTheEquipmentTutorials(eStoreTab.Armors);
        LabTutorials l_ftue = new LabTutorials();
        // The armour tutorial has one phase. Clicking any first card ends it, and with it the
        // tutorials, without stepping any frames.
        FtuePhaseBase l_pick = Scene.Get<List<FtuePhaseBase>>(l_ftue.Armor, "m_phaseList")[0];
        Assert.True(StepUntil(() => l_pick.gameObject.activeSelf));
        Assert.Equal(eFtuePhases.FTUE_ZOMBIE_ARMOR, l_game.MyFtueManager.CurrentStage);
        Assert.True(NGUIStandIn.Click(l_ftue.Lab.EquipmentCards()[0].gameObject));
        Assert.False(l_pick.gameObject.activeSelf);
        Assert.False(l_game.ISZombieArmorFTUE);
        Assert.False(l_game.MyFtueManager.FtuePrefData.SetGetZombieArmorState);
        Assert.Equal(eFtuePhases.FTUE_COMPLET, l_game.MyFtueManager.CurrentStage);
    }

    /// <summary>The menu with the result screen and the sunshine animation's screen, hidden, with the sunshine
    /// tutorial and its two phases, opened on the sunshine animation as a fight that collected sunshine leaves it.</summary>
    static SunshineAnimation OpenOnSunshine(out MenuScene a_menu)
    {
        // The result screen is registered so the animation has a RESULT state to move to.
        a_menu = new MenuScene();
        a_menu.Screen<ResultScreenController>(eMenuStates.RESULT);
        SunshineAnimation l_animation = a_menu.Screen<SunshineAnimation>(eMenuStates.SUNSHINE_ANIM);
        FtueSunshineManager l_ftue = Scene.Create<FtueSunshineManager>("SunshineFtue", l_animation);
        Scene.Set(l_ftue, "m_messageNpc", FtueWidgets.Message(l_ftue));
        // Both phases are named with their manager's field and point at the same animation.
        List<FtuePhaseBase> l_phases = new List<FtuePhaseBase> { FtueWidgets.Phase<SunshinePhase1>(l_ftue, "m_sunshineMgr"), FtueWidgets.Phase<SunshinePhase2>(l_ftue, "m_sunshineMgr") };
        l_phases.ForEach(p => Scene.Set(p, "m_sunShineController", l_animation));
        Scene.Set(l_ftue, "m_phaseList", l_phases);
        Scene.Set(l_animation, "m_sunshineFtue", l_ftue);
        // Opening on SUNSHINE_ANIM matches how a fight that collected sunshine leaves the menu.
        a_menu.Open(eMenuStates.SUNSHINE_ANIM);
        return l_animation;
    }

    [Fact]
    public void SunshineAnimationShowsItsTutorialWithTheFirstSunshineOnlyThenTheResult()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu;
        SunshineAnimation l_animation = OpenOnSunshine(out l_menu);
        UILabel l_message = Scene.Get<UILabel>(Scene.Get<FtueSunshineManager>(l_animation, "m_sunshineFtue").GetMessageNpc, "m_message");
        foreach (FtuePhaseBase l_phase in Scene.Get<List<FtuePhaseBase>>(Scene.Get<FtueSunshineManager>(l_animation, "m_sunshineFtue"), "m_phaseList"))
        {
            Assert.True(StepUntil(() => l_phase.gameObject.activeInHierarchy));
            // The label is cleared so the wait below sees this phase write its text, rather than
            // what the previous phase left. Both phases show the same text.
            l_message.text = "";
            Assert.True(StepUntil(() => l_message.text == "Sunshine collected in fights fills this meter."));
            // While the message shows, the animation holds the menu in its state until the phase's
            // button is clicked.
            Assert.Equal(eMenuStates.SUNSHINE_ANIM, l_menu.Machine.CurrentState);
            NGUIStandIn.Click(Scene.Get<GameObject>(l_phase, "m_button"));
        }
        Assert.Equal(eMenuStates.RESULT, l_menu.Machine.CurrentState);
        Assert.False(GameManager.Instance.ISSunshineFTUE);

        // Later the animation ends by itself.
        GameBoot.Quit();
        GameBoot.Launch(3);
        // After a relaunch the tutorial is already done. Its manager stays inactive, and the
        // animation reaches the result within StepUntil's frames.
        l_animation = OpenOnSunshine(out l_menu);
        Assert.False(Scene.Get<FtueSunshineManager>(l_animation, "m_sunshineFtue").gameObject.activeSelf);
        Assert.True(StepUntil(() => l_menu.Machine.CurrentState == eMenuStates.RESULT));
    }

    [Fact]
    public void LaunchResumesTheTutorialsAtTheSavedStage()
    {
        GameManager l_game = AfterTheTutorialFight();
        FightScene.SelectZombie("stalker_1");
        l_game.PlayerProfile.SaveAllPlayerData();
        // For each stage, the launch state is checked. For FTUE_ZOMBIE_WEAPON, for example: no
        // fight scene, start on the lab, not the stats screen, and the Weapons tab. FTUE_INGAME
        // alone loads the fight scene. FTUE_COMPLET starts the menu elsewhere, with the tab left
        // at Max.
        foreach (eFtuePhases l_stage in new[] { eFtuePhases.FTUE_INGAME, eFtuePhases.FTUE_ZOMBIE_STORE, eFtuePhases.FTUE_ZOMBIE_UPGRADE, eFtuePhases.FTUE_ZOMBIE_WEAPON, eFtuePhases.FTUE_ZOMBIE_ARMOR, eFtuePhases.FTUE_COMPLET })
        {
            GameManager.Instance.MyFtueManager.CurrentStage = l_stage;
            GameBoot.Quit();
            GameBoot.Launch(3);
            MenuConfig l_menu = GameManager.Instance.MenuConfigObj;
            Assert.Equal(l_stage == eFtuePhases.FTUE_INGAME, EngineLoop.LoadedScenes.Contains("FightScene"));
            Assert.Equal(l_stage != eFtuePhases.FTUE_INGAME && l_stage != eFtuePhases.FTUE_COMPLET, l_menu.StartStateForMenu == eMenuStates.LAB);
            Assert.Equal(l_stage == eFtuePhases.FTUE_ZOMBIE_UPGRADE, l_menu.m_zombieLabState == LabZombieScreenController.eZombieLabStates.StatsScreen);
            Assert.Equal(l_stage == eFtuePhases.FTUE_ZOMBIE_WEAPON ? eStoreTab.Weapons : l_stage == eFtuePhases.FTUE_ZOMBIE_ARMOR ? eStoreTab.Armors : eStoreTab.Max, l_menu.SelectTabInStore);
        }
    }

    [Fact]
    public void UpgradeAndWeaponGrantsAreNotRepeatedWhenTheTutorialResumes()
    {
        GameManager l_game = AtTheUpgradeTutorial();
        // The first build only lets the upgrade tutorial run its opening frames. The silver read
        // after it is the baseline that the relaunched tutorial must not add to.
        new LabTutorials();
        int l_silver = l_game.PlayerProfile.Currency.SilverCoins;
        GameBoot.Quit();
        GameBoot.Launch(3);
        LabTutorials l_ftue = new LabTutorials();
        Assert.True(StepUntil(() => l_ftue.Health.gameObject.activeSelf));
        Assert.Equal(l_silver, GameManager.Instance.PlayerProfile.Currency.SilverCoins);

        l_game = AtTheEquipmentTutorials(eStoreTab.Weapons);
        l_ftue = new LabTutorials();
        GameBoot.Step(10);
        // Picking the weapon card and running 30 frames pays the weapon's price, as in the weapon
        // test. The balance recorded next already includes it.
        NGUIStandIn.Click(l_ftue.Lab.EquipmentCards().Find(c => c.Key == l_ftue.Weapon.WeaponKey).gameObject);
        GameBoot.Step(30);
        l_silver = l_game.PlayerProfile.Currency.SilverCoins;
        GameBoot.Quit();
        GameBoot.Launch(3);
        // The weapon's stats screen, where the second phase resumes.
        Assert.Equal(LabEquipmentController.eEquipmentStates.StatsScreen, GameManager.Instance.MenuConfigObj.m_equipmentState);
        l_ftue = new LabTutorials();
        FtuePhaseBase l_buy = Scene.Get<List<FtuePhaseBase>>(l_ftue.Weapon, "m_phaseList")[1];
        Assert.True(StepUntil(() => l_buy.gameObject.activeSelf));
        GameBoot.Step(30);
        Assert.Equal(l_silver, GameManager.Instance.PlayerProfile.Currency.SilverCoins);
    }

    [Fact]
    public void WeaponAndArmourTabsOpenOnceThePrefightBoostTutorialIsDone()
    {
        AfterTheTutorialFight();
        // The tabs are tried first with the boost tutorial pending, then after SkipBoostFTUE and a
        // relaunch. The clicks fail on the first pass and get through on the second.
        foreach (bool l_skipped in new[] { false, true })
        {
            if (l_skipped)
            {
                // As a pack's or a promo code's boost does.
                GameManager.Instance.SkipBoostFTUE();
                GameBoot.Quit();
                GameBoot.Launch(3);
            }
            LabTutorials l_ftue = new LabTutorials();
            LabTabButton[] l_tabs = Scene.Get<LabTabButton[]>(l_ftue.Lab.Store.OptionsController, "m_labButtons");
            Assert.Equal(l_skipped, NGUIStandIn.Click(l_tabs[(int)eStoreTab.Armors].gameObject));
            Assert.Equal(l_skipped, NGUIStandIn.Click(l_tabs[(int)eStoreTab.Weapons].gameObject));
        }
        // The skip also leaves the boost unlock flag and the prefight phase value saved in the
        // player's data.
        Assert.True(DataSaveUtility.Instance.GetBool("FTUE_BOOST_UNLOCKED"));
        Assert.Equal(3, DataUtility.GetInt("_ftuePrefightPhase", 0));
    }
}
