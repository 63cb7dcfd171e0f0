/*
 * Tests the pre-fight screen built through LeagueScene: its labels for both zombies, and what
 * Fight does. Fight can open a popup instead of the fight, either for too little energy or for an
 * opponent rated too far above the player, and a knuckles-only fight explains itself once on
 * entry. A fight counts as started only when "FightScene" appears among the scenes loaded after a
 * count taken before the click, and the test checks this after one stepped frame. Popups work only
 * when their prefab has been registered on the scene's menu before the screen opens.
 */
using I2.Loc;
using RG.POPUP;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The pre-fight screen, its Fight and the gates before the fight (energy, soft gating, knuckles only).</summary>
public class PrefightTests
{
    [Fact]
    public void TheScreenShowsBothZombiesAndFightAsksForTheFightScene()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(0, 2);
        LeagueScene l_scene = new LeagueScene().OpenPrefight(l_fight);
        PrefightScreenController l_screen = l_scene.Screen;
        Zombie l_player = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
        Zombie l_opponent = l_fight.OppZombieConfig.MyZombie;

        Assert.Equal(ScriptLocalization.Get(l_player.Name).ToUpper(), Scene.Get<UILabel>(l_screen, "m_labZombieName").text);
        Assert.Equal(l_player.ZombieLevel.ToString(), Scene.Get<UILabel>(l_screen, "m_labRatingVal").text);
        Assert.Equal(ScriptLocalization.Get(l_opponent.Name).ToUpper(), Scene.Get<UILabel>(l_screen, "m_labZombieNameOpp").text);
        // The opponent's rating is its level times the definition's RatingMultiplier, cut to an
        // int: level 7 with a multiplier of 1.25 gives 8.75, shown as "8".
        Assert.Equal(((int)(l_opponent.ZombieLevel * l_fight.OppZombieConfigDefinition.RatingMultiplier)).ToString(), Scene.Get<UILabel>(l_screen, "m_labRatingValOpp").text);
        // Leading '[' and ']' characters are stripped from the bar label before the check, so the
        // player's health has to come first after them. The opponent's health has to sit just
        // before NGUI's "[-]" closing tag.
        Assert.StartsWith(l_player.Health.ToString(), Scene.Get<UILabel>(l_screen.PlayerHealthBar, "m_barValue").text.TrimStart('[', ']'));
        Assert.Contains(l_opponent.Health + "[-]", Scene.Get<UILabel>(l_screen.OppHealthBar, "m_barValue").text);
        Assert.Equal(ScriptLocalization.Get("KEY_WEAPON_8").ToUpper(), Scene.Get<UILabel>(l_screen, "m_oppWeaponName").text);
        Assert.Equal(ScriptLocalization.Get("KEY_NO_WEAPON").ToUpper(), Scene.Get<UILabel>(l_screen, "m_playerWeaponName").text);
        Assert.Equal("1", Scene.Get<UILabel>(l_screen, "m_fightEnergyLab").text);
        Assert.Equal(ScriptLocalization.Get("KEY_REWARD") + " 300", Scene.Get<UILabel>(l_screen, "m_labFightReward").text);

        // Only scenes loaded after this count are searched, so a scene loaded earlier cannot pass
        // the check.
        int l_scenes = EngineLoop.LoadedScenes.Count;
        l_screen.OnFightClicked();
        GameBoot.Step(1);
        Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_scenes, EngineLoop.LoadedScenes.Count - l_scenes));
        Assert.Same(l_fight, GameManager.Instance.CurrentFightMode);
    }

    [Fact]
    public void WithTooLittleEnergyFightOffersARechargeThatFillsItForItsCost()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(0, 2);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        // With no filled slots the fight's energy cost of 1 cannot be paid.
        l_profile.BrainPowerFilledSlots = 0;
        LeagueScene l_scene = new LeagueScene();
        InsufficientEnergyPopup l_prefab = l_scene.Menu.Popup<InsufficientEnergyPopup>(StringIdentifier.POPUP_INSUFFICIENT_ENERGY);
        // The popup's brain power controller is set to an active object before the screen opens,
        // as a loaded scene would hold it.
        Scene.Set(l_prefab, "m_zombieBrainPowerController", Scene.Activate(Scene.Create<ZombieBattleUSeUpgradeController>("BrainPower", l_prefab)));
        l_scene.OpenPrefight(l_fight);
        int l_scenes = EngineLoop.LoadedScenes.Count;
        int l_gold = l_profile.Currency.GoldCoins;

        l_scene.Screen.OnFightClicked();
        InsufficientEnergyPopup l_popup = l_scene.Top<InsufficientEnergyPopup>();
        Assert.NotNull(l_popup);
        // No scene is loaded while the popup is up.
        Assert.Equal(l_scenes, EngineLoop.LoadedScenes.Count);

        l_popup.OnRechargeClick();
        Assert.Equal(l_profile.CurrentLevelTotalSlots, l_profile.BrainPowerFilledSlots);
        // Recharging fills every slot and costs RefilTimerCost's gold: 100 gold with a cost of 20
        // leaves 80.
        Assert.Equal(l_gold - l_profile.CurrentBrainPower.RefilTimerCost.GoldCoins, l_profile.Currency.GoldCoins);
        // The popup has to close itself within these 20 frames and still start no fight.
        GameBoot.Step(20);
        Assert.Null(l_scene.Menu.Popups.CurrentPopup);
        Assert.Equal(l_scenes, EngineLoop.LoadedScenes.Count);
        l_scene.Screen.OnFightClicked();
        GameBoot.Step(1);
        Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_scenes, EngineLoop.LoadedScenes.Count - l_scenes));
    }

    [Fact]
    public void AnOpponentFarAboveThePlayerIsGatedAndEitherFoughtOrUpgradedFor()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(0, 2);
        // The gate is the league's ZombieRatingDiff, read through the fight's parent mode.
        int l_gate = ((LeagueMode)l_fight.ParentMode).ZombieRatingDiff;
        LeagueScene l_scene = Gated(l_fight, l_gate);
        PlayerZombieConfig l_player = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        int l_scenes = EngineLoop.LoadedScenes.Count;

        // At the league's rating gap the popup shows both ratings; Upgrade opens the lab on the player's zombie.
        l_scene.Screen.OnFightClicked();
        SoftGatingPopup l_popup = l_scene.Top<SoftGatingPopup>();
        // The popup shows the opponent's level as set by Gated, not scaled by RatingMultiplier:
        // level 5 with a gap of 3 shows "8".
        Assert.Equal((l_player.MyZombie.ZombieLevel + l_gate).ToString(), Scene.Get<UILabel>(l_popup, "m_labOppRating").text);
        Assert.Equal(l_player.MyZombie.ZombieLevel.ToString(), Scene.Get<UILabel>(l_popup, "m_labPlayerRating").text);
        l_popup.OnUpgradeClicked();
        GameBoot.Step(1);
        MenuConfig l_menuConfig = GameManager.Instance.MenuConfigObj;
        Assert.Equal(eStoreTab.Zombies, l_menuConfig.SelectTabInStore);
        Assert.Equal(LabZombieScreenController.eZombieLabStates.StatsScreen, l_menuConfig.m_zombieLabState);
        Assert.Same(l_player, l_menuConfig.m_selectedZombieConfig);
        // Upgrade only sets the menu config for the store's zombie lab and loads no scene.
        Assert.Equal(l_scenes, EngineLoop.LoadedScenes.Count);

        // Fight anyway starts the fight.
        l_scene = Gated(l_fight, l_gate);
        l_scene.Screen.OnFightClicked();
        l_scene.Top<SoftGatingPopup>().OnFightClicked();
        GameBoot.Step(1);
        Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_scenes, EngineLoop.LoadedScenes.Count - l_scenes));

        // One under the gap, or with the remote setting off, there is no gate.
        foreach (bool l_isSettingOn in new[] { true, false })
        {
            GameBoot.RemoteVariable(StringIdentifier.EnableSoftGating, l_isSettingOn ? "1" : "0");
            // With the setting on, one under the gap passes: a gate of 3 lets a gap of 2 through.
            // With it off, even the full gap passes.
            l_scene = Gated(l_fight, l_isSettingOn ? l_gate - 1 : l_gate);
            // The count is taken again on each pass, so a load from the earlier pass cannot
            // satisfy this one.
            l_scenes = EngineLoop.LoadedScenes.Count;
            l_scene.Screen.OnFightClicked();
            GameBoot.Step(1);
            Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_scenes, EngineLoop.LoadedScenes.Count - l_scenes));
        }
    }

    /// <summary>The menu on the pre-fight screen of a_fight, its opponent rated a_gap above the player's zombie.</summary>
    private static LeagueScene Gated(FightModeBase a_fight, int a_gap)
    {
        // Registered before OpenPrefight so the Fight click has a soft gating popup to show.
        LeagueScene l_scene = new LeagueScene();
        l_scene.Menu.Popup<SoftGatingPopup>(StringIdentifier.POPUP_SOFTGATING);
        l_scene.OpenPrefight(a_fight);
        // The level is raised after the screen opens, so the gate is judged from the level at the
        // time Fight is clicked.
        a_fight.OppZombieConfig.MyZombie.ZombieLevel = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.ZombieLevel + a_gap;
        return l_scene;
    }

    [Fact]
    public void AKnucklesOnlyFightTakesTheWeaponOffAndExplainsItOnlyOnce()
    {
        LeagueScene.NewPlayer();
        PlayerZombieConfig l_player = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        // The weapon is equipped and saved so the test can see the knuckles-only fight take it
        // off.
        l_player.SetEquippedWeaponFromKey("weapon_8");
        l_player.SaveEquippedWeapon();
        FightModeBase l_fight = LeagueScene.OpenFight(1, 3);
        Assert.Equal(eFightEquipmentPermission.YES, l_fight.KnucklesOnly);
        LeagueScene l_scene = new LeagueScene();
        KnucklesOnlyMsgPopup l_prefab = l_scene.Menu.Popup<KnucklesOnlyMsgPopup>(StringIdentifier.POPUP_KNUCKLES_ONLY_MSG);
        // The message controller is created under the prefab, so the popup's copies carry it.
        l_prefab.m_knucklesOnlyFirstTimeMsg = Scene.Create<LeagueUnlockMsgController>("Msg", l_prefab);
        foreach (string l_anim in new[] { "m_anim", "m_labelANim", "m_reverseAnim" })
        {
            AnimationsCustom l_timeline = Scene.Activate(Scene.Create<AnimationsCustom>(l_anim, l_prefab.m_knucklesOnlyFirstTimeMsg));
            // Each of the three timelines lasts half a second, so the message can play and close
            // within the stepped frames.
            l_timeline.TotalTimeInSeconds = 0.5f;
            Scene.Set(l_prefab.m_knucklesOnlyFirstTimeMsg, l_anim, l_timeline);
        }
        // Activated only after its timelines are set, as a scene load would do it.
        Scene.Activate(l_prefab.m_knucklesOnlyFirstTimeMsg);

        l_scene.OpenPrefight(l_fight);
        KnucklesOnlyMsgPopup l_popup = l_scene.Top<KnucklesOnlyMsgPopup>();
        Assert.Equal(ScriptLocalization.Get("KNCKLSONLY_INTRO"), Scene.Get<UILabel>(l_popup.m_knucklesOnlyFirstTimeMsg, "m_label").text);
        // Opening the pre-fight screen removes the weapon, and the screen then shows no weapon.
        Assert.Null(l_player.MyWeapon);
        Assert.Equal(ScriptLocalization.Get("KEY_NO_WEAPON").ToUpper(), Scene.Get<UILabel>(l_scene.Screen, "m_playerWeaponName").text);
        // The message closes itself once told, and leaves no dialog marked open.
        GameBoot.Step(60);
        Assert.Null(l_scene.Menu.Popups.CurrentPopup);
        Assert.False(GameManager.Instance.ISDialogPop);

        // Back on the map and in again: no second message.
        l_scene.Menu.Machine.ChangeState(eMenuStates.LEAGUE_SELECTION);
        l_scene.Menu.Machine.ChangeState(eMenuStates.PRE_FIGHT);
        GameBoot.Step(20);
        Assert.Null(l_scene.Menu.Popups.CurrentPopup);
    }
}
