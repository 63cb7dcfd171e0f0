/*
 * A new player's prefight screen for a fight that needs the mauler class shows the
 * incompatible-zombie popup. While try-outs remain, trying out selects mauler_1 for the fight,
 * keeps the player's own config as the temporary one and spends one try-out. After the fight, the
 * lab restores the player's own config and offers the class, and the spent count survives a
 * relaunch. With no try-outs left, or in a class fight that allows none, the popup only leads to
 * the store, which is pointed at the mauler zombies tab.
 */
using I2.Loc;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>A fight that needs another class lends the try-out zombie, while its try-outs last.</summary>
public class TryOutTests
{
    [Fact]
    public void AFightForAnotherClassLendsTheTryOutZombieForTheFight()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(1, 0);
        ZombieConfigManager l_configs = GameManager.Instance.PlayerProfile.ZombieConfigMgr;
        PlayerZombieConfig l_own = l_configs.SelectedZombieConfig;
        LeagueScene l_scene = new LeagueScene();
        // The popup is registered on the menu before the prefight screen opens, since that is
        // where it is shown.
        l_scene.Menu.Popup<IncompatibleZombiePopup>("IncompatibleZombiePopup");
        l_scene.OpenPrefight(l_fight);

        Assert.Equal(ScriptLocalization.Get("KEY_mauler_class_only"), Scene.Get<UILabel>(l_scene.Screen, "m_labIncompatibleZombie").text);
        IncompatibleZombiePopup l_popup = l_scene.Top<IncompatibleZombiePopup>();
        Assert.True(Scene.Get<GameObject>(l_popup, "m_tryOutBtn").activeSelf);
        Assert.Equal(ScriptLocalization.Get("KEY_TRY_OUT") + " [ 2 ]", l_scene.Screen.m_fightFtueTryOutLab.text);

        // The current count is recorded so that only scenes loaded after the click are searched.
        int l_scenes = EngineLoop.LoadedScenes.Count;
        l_popup.OnTryOutClicked();
        GameBoot.Step(1);
        Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_scenes, EngineLoop.LoadedScenes.Count - l_scenes));
        Assert.Equal("mauler_1", l_configs.SelectedZombieConfig.MyZombie.Key);
        // The player's own config is kept aside while the borrowed zombie fights.
        Assert.Same(l_own, l_configs.TemporaryZombieConfig);
        Assert.Equal(1, l_configs.SelectedZombieConfig.MyZombie.TryOutCount);

        // Back in the menu after the fight, the lab offers the class and the player's own zombie is selected again.
        LabScene l_lab = new LabScene();
        l_lab.Menu.Popup<TryOutZombiePurchasePopup>(StringIdentifier.POPUP_TRY_OUT_ZOMBIE_PURCHASE_MSG);
        l_lab.Open();
        TryOutZombiePurchasePopup l_offer = (TryOutZombiePurchasePopup)l_lab.Menu.Popups.CurrentPopup;
        Assert.Equal(ScriptLocalization.Get("KEY_MAULER").ToUpper(), l_offer.m_className.text);
        Assert.True(l_offer.m_maulerClass.activeSelf);
        Assert.Same(l_own, l_configs.SelectedZombieConfig);
        // Opening the lab puts the player's own config back as selected and clears the temporary
        // one.
        Assert.Null(l_configs.TemporaryZombieConfig);
        l_offer.OnLaterClicked();
        GameBoot.Step(1);
        Assert.Null(l_lab.Menu.Popups.CurrentPopup);
        Assert.Same(l_own, l_configs.SelectedZombieConfig);
        GameBoot.Quit();
        GameBoot.Launch(1);
        // The spent try-out is saved, so it is still 1 after a relaunch.
        Assert.Equal(1, GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey("mauler_1").TryOutCount);
    }

    [Fact]
    public void WithoutTryOutsLeftOrAllowedTheFightOnlyLeadsToTheLab()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(1, 0);
        Zombie l_mauler = GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey("mauler_1");
        // With no try-outs left, the popup's try-out button is hidden.
        l_mauler.TryOutCount = 0;
        LeagueScene l_scene = new LeagueScene();
        l_scene.Menu.Popup<IncompatibleZombiePopup>("IncompatibleZombiePopup");
        l_scene.OpenPrefight(l_fight);

        IncompatibleZombiePopup l_popup = l_scene.Top<IncompatibleZombiePopup>();
        Assert.False(Scene.Get<GameObject>(l_popup, "m_tryOutBtn").activeSelf);
        Assert.Equal(ScriptLocalization.Get("KEY_INCOMPATIBLE_ZOMBIE_CLASS_ALERT_MSG"), Scene.Get<UILabel>(l_popup, "m_labMessage").text);
        int l_scenes = EngineLoop.LoadedScenes.Count;
        l_scene.Screen.OnFightClicked();
        GameBoot.Step(1);
        // Clicking fight loads no scene.
        Assert.Equal(l_scenes, EngineLoop.LoadedScenes.Count);

        // Its store button opens the lab on the class to buy.
        l_scene.Top<IncompatibleZombiePopup>().OnStoreClicked();
        MenuConfig l_menuConfig = GameManager.Instance.MenuConfigObj;
        // The store button leaves the class and the Zombies tab in the menu config for the lab to
        // open on.
        Assert.Equal(eZombieType.MAULER, l_menuConfig.ZombieTypeToBeSelectedInStore);
        Assert.Equal(eStoreTab.Zombies, l_menuConfig.SelectTabInStore);

        // A class fight that allows no try-out offers none, whatever the try-outs left.
        l_mauler.TryOutCount = 2;
        FightModeBase l_noTryOut = LeagueScene.OpenFight(1, 1);
        Assert.Equal(eZombieType.MAULER, l_noTryOut.ZombieClass);
        l_scene.Menu.Machine.ChangeState(eMenuStates.LEAGUE_SELECTION);
        l_scene.OpenPrefight(l_noTryOut);
        Assert.False(Scene.Get<GameObject>(l_scene.Top<IncompatibleZombiePopup>(), "m_tryOutBtn").activeSelf);
    }
}
