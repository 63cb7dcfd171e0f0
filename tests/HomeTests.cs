/*
 * Builds the menu scene's home screen, with a 3D player model and a limited-time deal controller
 * whose cell comes from StoreTests, and drives it through xUnit facts that share the global
 * GameManager and the saved data folder. Each fact resets the data folder, launches the game and
 * opens the menu on the home screen. The deal facts first mark fight index 1 of the first game
 * mode finished and then check the deal. Restarts call GameBoot.Quit and Launch without a new
 * folder, so saved deal flags and timers carry over to the next launch.
 */
using RG.POPUP;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The home screen and its limited-time deal, set up as the menu scene holds them.</summary>
public class HomeTests
{
    /// <summary>The home screen with its zombie model and the deal's button, popup and cell.</summary>
    internal static HomeScreenStateController HomeScreen(MenuScene a_menu)
    {
        HomeScreenStateController l_home = a_menu.Screen<HomeScreenStateController>(eMenuStates.HOME_SCREEN);
        l_home.m_playerController = Scene.Activate(Scene.Create<Player3DController>("Player", l_home));
        LimitedTimeDealController l_deal = Scene.Create<LimitedTimeDealController>("Deal", l_home);
        // DealCell fills the cell, and it is stored in m_dealItem before the deal is activated on
        // the next line, so the deal already holds its cell when it becomes active.
        Scene.Set(l_deal, "m_dealItem", StoreTests.DealCell(Scene.Activate(Scene.Create<LimitedDealItem>("DealCell", l_deal))));
        Scene.Set(l_home, "m_limitedTimeDealManager", Scene.Activate(l_deal));
        return l_home;
    }

    /// <summary>
    /// Builds the home screen and then the store screen in one MenuScene and opens it on
    /// HOME_SCREEN; the facts later switch this menu to IN_APP_PURCHASE_SERVER and back.
    /// </summary>
    private static MenuScene OpenHome(out HomeScreenStateController a_home)
    {
        MenuScene l_menu = new MenuScene();
        a_home = HomeScreen(l_menu);
        StoreTests.StoreScreen(l_menu);
        return l_menu.Open(eMenuStates.HOME_SCREEN);
    }

    [Fact]
    public void HomeScreenShowsTheSelectedZombieAndOffersRedeemOnlyWhenEnabled()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        HomeScreenStateController l_home;
        MenuScene l_menu = OpenHome(out l_home);

        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
        Assert.True(l_home.gameObject.activeSelf);
        AbstractZombieConfig l_selected = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        // Opening home is expected to copy the selected zombie's key into the store's highlight
        // setting.
        Assert.Equal(l_selected.MyZombie.Key, GameManager.Instance.MenuConfigObj.ZombieKeyToBeHightlightdInStore);
        Transform l_root = Scene.Get<GameObject>(l_home.m_playerController, "m_playerRoot").transform;
        // The model is the first child of the player root, named after the zombie's asset plus the
        // suffix Unity's Instantiate gives a copy.
        Assert.Equal(l_selected.MyZombie.AssetName + "_prefab(Clone)", l_root.GetChild(0).name);
        Assert.True(Scene.Get<GameObject>(l_home, "m_RedeemBtn").activeSelf);

        // A state the scene holds no screen for is not entered.
        l_home.OnClick_Gacha();
        NGUIStandIn.Click(Scene.Get<GameObject>(l_home, "m_RedeemBtn"));
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);

        // The store is entered from the home screen and left back to it.
        l_menu.Machine.ChangeState(eMenuStates.IN_APP_PURCHASE_SERVER);
        // Leaving home hides both the screen and the player model built beside it.
        Assert.False(l_home.gameObject.activeSelf);
        Assert.False(l_home.m_playerController.gameObject.activeSelf);
        l_menu.Machine.ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum.MenuStateMachine);
        Assert.True(l_home.gameObject.activeSelf);

        // This second launch uses the same data folder, with the remote EnablePromoRedeem set to 0
        // before the home screen is built, and expects the redeem button hidden.
        GameBoot.Quit();
        GameBoot.Launch(3);
        GameBoot.RemoteVariable("EnablePromoRedeem", "0");
        OpenHome(out l_home);
        Assert.False(Scene.Get<GameObject>(l_home, "m_RedeemBtn").activeSelf);
    }

    /// <summary>
    /// Marks fight index 1 of the first game mode finished and saves it before home opens; the
    /// first deal fact then finds the deal on offer.
    /// </summary>
    private static LimitedTimeDealController OpenDeal(out MenuScene a_menu)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1].IsFinished = true;
        GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1].SaveFightStats();
        HomeScreenStateController l_home;
        a_menu = OpenHome(out l_home);
        return Scene.Get<LimitedTimeDealController>(l_home, "m_limitedTimeDealManager");
    }

    [Fact]
    public void TheDealIsOfferedWithItsTimerAndBoughtOnlyWhenPaid()
    {
        MenuScene l_menu;
        LimitedTimeDealController l_deal = OpenDeal(out l_menu);
        GameBoot.Step(1);
        LimitedDealItem l_cell = Scene.Get<LimitedDealItem>(l_deal, "m_dealItem");
        Assert.True(Scene.Get<GameObject>(l_deal, "m_dealButton").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_deal, "m_dealPopup").activeSelf);
        Assert.True(GameManager.m_LimitedTimeDealPopupOpen);
        Assert.Equal("BRUTE STARTER", l_cell.PackName);
        Assert.Equal("$1.99", l_cell.RealCostLabel);
        Assert.Equal("25%", Scene.Get<UILabel>(l_cell, "m_offerPercent").text);
        // One frame after opening, the timer reads just under 48 hours, hence the 47:59 prefix.
        Assert.StartsWith("47:59:", l_cell.DealTimerText);
        // The starter pack is not valid while its deal runs; the restart fact expects it valid
        // again once the deal ends.
        Assert.False(GameManager.Instance.IAPStorePackManager.isPackValid(GameManager.Instance.GetStoreProductList.Find(p => p.productID == "pack_starter_a")));

        // The back key does not ask to leave while the deal's popup is open.
        Input.SetKey(KeyCode.Escape, true);
        GameBoot.Step(1);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Null(l_menu.Popups.CurrentPopup);

        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        int l_gold = l_profile.Currency.GoldCoins;
        GameObject l_buy = Scene.Get<GameObject>(l_deal, "m_buyButton");
        // Without approved purchases, the click changes no gold and leaves the deal on.
        NGUIStandIn.Click(l_buy);
        Assert.Equal(l_gold, l_profile.Currency.GoldCoins);
        Assert.True(DataSaveUtility.Instance.GetBool("LimitedTimeDealisOn"));

        // With approval, the same click grants 50 gold and brute_2, clears the deal's flags and
        // button, and removes its timer, which is keyed by the pack id with the suffix _1.
        Unibiller.TestApprovePurchases = true;
        NGUIStandIn.Click(l_buy);
        Assert.Equal(l_gold + 50, l_profile.Currency.GoldCoins);
        Assert.True(((Zombie)l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_2")).IsPurchased);
        Assert.False(DataSaveUtility.Instance.GetBool("LimitedTimeDealisOn"));
        Assert.False(Scene.Get<GameObject>(l_deal, "m_dealButton").activeSelf);
        Assert.False(GameManager.m_LimitedTimeDealPopupOpen);
        string l_timer = "pack_starter_a_1";
        Assert.False(GameManager.Instance.TimerMgr.IsKeyExist(ref l_timer));
    }

    [Fact]
    public void TheDealEndsWithItsTimerEvenAcrossARestart()
    {
        MenuScene l_menu;
        OpenDeal(out l_menu);
        GameBoot.Quit();

        // Its time runs out while the game is closed; the next visit of the home screen ends it.
        GameBoot.Launch(3);
        // Sets the deal timer's end one second in the past, written as DateTime.ToString text,
        // then lets every timer recompute its remaining time before home opens.
        GameManager.Instance.TimerMgr.m_timerList.Find(t => t.m_key == "pack_starter_a_1").m_endTime = System.DateTime.Now.AddSeconds(-1).ToString();
        GameManager.Instance.TimerMgr.m_timerList.ForEach(t => t.AdjustTimeRemaining());
        HomeScreenStateController l_home;
        l_menu = OpenHome(out l_home);
        GameBoot.Step(2);
        LimitedTimeDealController l_deal = Scene.Get<LimitedTimeDealController>(l_home, "m_limitedTimeDealManager");
        Assert.False(DataSaveUtility.Instance.GetBool("LimitedTimeDealisOn"));
        Assert.False(Scene.Get<GameObject>(l_deal, "m_dealButton").activeSelf);
        Assert.True(GameManager.Instance.IAPStorePackManager.isPackValid(GameManager.Instance.GetStoreProductList.Find(p => p.productID == "pack_starter_a")));

        // The next deal row is offered on the next visit, with the remote discount of that day.
        GameBoot.RemoteVariable("LimitedTimeDeal_OfferPercentage", "40");
        // Leaving home and entering it again counts as the next visit, which stores the next pack
        // name and shows the remote 40 percent.
        l_menu.Machine.ChangeState(eMenuStates.IN_APP_PURCHASE_SERVER);
        l_menu.Machine.ChangeState(eMenuStates.HOME_SCREEN);
        Assert.Equal("pack_power_zap_3", DataSaveUtility.Instance.GetString("LimitedTimeDealPackName"));
        Assert.Equal("40%", Scene.Get<UILabel>(Scene.Get<LimitedDealItem>(l_deal, "m_dealItem"), "m_offerPercent").text);
    }
}
