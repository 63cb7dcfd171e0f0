/*
 * Opens the menu scene on its home screen with the store screen and the energy and wrangler
 * level-up popups. It then drives the menu with clicks, key presses, state changes and frame
 * steps, and checks the top bar, the popups and the profile. Each test starts from fresh data
 * launched the same way. Some tests record the tutorial fight's win first, which is what enables
 * the store button. Timers are ended by zeroing their remaining seconds rather than by waiting.
 */
using RG.POPUP;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The menu's top bar, energy, sunshine meter and wrangler level-up popup.</summary>
public class MenuTests
{
    /// <summary>The menu on the home screen, with the store screen and the popups the top bar opens.</summary>
    private static MenuScene OpenMenu()
    {
        MenuScene l_menu = new MenuScene();
        HomeTests.HomeScreen(l_menu);
        StoreTests.StoreScreen(l_menu);
        ManageEnergyPopup l_energy = l_menu.Popup<ManageEnergyPopup>("ManageEnergyPopup");
        // Like the top bar buttons in MenuScene, the refill button gets a collider and a UIButton
        // before the popup is registered.
        GameObject l_refill = Scene.Get<GameObject>(l_energy, "m_refillButton");
        l_refill.AddComponent<BoxCollider>();
        l_refill.AddComponent<UIButton>();
        l_menu.Popup<WranglerLvlUpPopupController>(StringIdentifier.POPUP_WRANG_LVL_UP);
        return l_menu.Open(eMenuStates.HOME_SCREEN);
    }

    private static void PressBack()
    {
        // Each call is a whole press: the key is held for one frame and released for the next, so
        // two calls in a row are two separate presses.
        Input.SetKey(KeyCode.Escape, true);
        GameBoot.Step(1);
        Input.SetKey(KeyCode.Escape, false);
        GameBoot.Step(1);
    }

    [Fact]
    public void TopBarShowsTheProfileFollowsItAndNavigates()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        // Winning the tutorial fight first enables the store button, which this test clicks; the
        // tutorial gives no star, so the star label still starts at 0.
        GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[0].ManageFightWinStats();
        MenuScene l_menu = OpenMenu();
        GameBoot.Step(1);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        MenuTopBarController l_bar = l_menu.TopBar;
        Assert.Equal(l_profile.Currency.GoldCoins.ToString(), l_bar.m_labCashGold.text);
        Assert.Equal(l_profile.Currency.SilverCoins.ToString(), l_bar.m_labCashSilver.text);
        Assert.Equal("1", Scene.Get<UILabel>(l_bar, "m_labWranglerLvl").text);
        Assert.Equal("0/" + GameManager.Instance.GetAllStarsFromAllLeagues(), Scene.Get<UILabel>(l_bar, "m_labStar").text);
        int l_slots = l_profile.CurrentLevelTotalSlots;
        Assert.Equal(l_slots + "/" + l_slots, Scene.Get<UILabel>(l_bar, "m_enegyLabel").text);

        // Energy follows at once; coins and XP with the next screen.
        l_profile.BrainPowerFilledSlots = l_slots - 1;
        Assert.Equal((l_slots - 1) + "/" + l_slots, Scene.Get<UILabel>(l_bar, "m_enegyLabel").text);
        l_profile.Currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, 5);
        l_profile.XpInfo.IncrementXP(30);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_bar, "m_storeBtn"));
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.IN_APP_PURCHASE_SERVER, l_menu.Menu.CurrentMenuState);
        Assert.Equal(l_profile.Currency.GoldCoins.ToString(), l_bar.m_labCashGold.text);
        Assert.Equal("30/" + l_profile.XpInfo.XPStep, Scene.Get<UILabel>(l_bar, "m_labWranglerProgress").text);

        // Back returns to the previous screen; on the home screen it asks whether to leave.
        PressBack();
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
        // On the home screen, Back opens the exit confirmation instead of changing screen.
        PressBack();
        ExitConfirmationPopupController l_exit = Assert.IsType<ExitConfirmationPopupController>(l_menu.Popups.CurrentPopup);
        l_exit.OnNoClicked();
        Assert.False(EngineLoop.QuitRequested);

        // A screen the scene does not hold is not entered.
        NGUIStandIn.Click(Scene.Get<GameObject>(l_bar, "m_achievementsBtn"));
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
    }

    [Fact]
    public void StoreButtonStaysGreyedUntilTheTutorialFightIsWon()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = OpenMenu();
        GameBoot.Step(1);
        Assert.False(Scene.Get<GameObject>(l_menu.TopBar, "m_storeBtn").GetComponent<BoxCollider>().enabled);

        // The tutorial fight, the first league's first, won as its result records it.
        GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[0].ManageFightWinStats();
        // The test leaves home for the store and comes back, stepping a frame after each change,
        // so the top bar is set up again for the home screen after the win.
        l_menu.Machine.ChangeState(eMenuStates.IN_APP_PURCHASE_SERVER);
        GameBoot.Step(1);
        l_menu.Machine.ChangeState(eMenuStates.HOME_SCREEN);
        GameBoot.Step(1);
        Assert.True(Scene.Get<GameObject>(l_menu.TopBar, "m_storeBtn").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void EnergyIsRechargedWithGoldOrSendsToTheGoldTabAndRefillsOnItsTimer()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = OpenMenu();
        GameBoot.Step(1);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        int l_slots = l_profile.CurrentLevelTotalSlots;
        int l_cost = l_profile.CurrentBrainPower.RefilTimerCost.GoldCoins;
        l_profile.BrainPowerFilledSlots = 0;

        // The refill timer counts down on the top bar and gives a slot back when it ends.
        GameBoot.Step(1);
        // One frame after the slots are emptied, the label shows the refill timer less one second
        // as mm:ss; a 300-second timer, for example, reads 04:59.
        System.TimeSpan l_left = System.TimeSpan.FromSeconds(l_profile.CurrentBrainPower.RefilTimer - 1);
        Assert.Equal(l_left.Minutes.ToString("00") + ":" + l_left.Seconds.ToString("00"), Scene.Get<UILabel>(l_menu.TopBar, "m_energyTimer").text);
        // Zeroing the timer's remaining time lets it end within the next two frames, which gives
        // back one slot.
        TimeobjectEnd("brainPowerRefill");
        GameBoot.Step(2);
        Assert.Equal(1, l_profile.BrainPowerFilledSlots);

        // With enough gold: full, for the cost.
        int l_gold = l_profile.Currency.GoldCoins;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.TopBar, "m_energyButton"));
        ManageEnergyPopup l_popup = Assert.IsType<ManageEnergyPopup>(l_menu.Popups.CurrentPopup);
        Assert.Equal(l_cost.ToString(), Scene.Get<UILabel>(l_popup, "m_refilleLabel").text);
        GameBoot.Step(1);
        // The popup first shows the cost; the refill, clicked one frame after the popup opens,
        // fills every slot and takes exactly that cost in gold.
        NGUIStandIn.Click(Scene.Get<GameObject>(l_popup, "m_refillButton"));
        Assert.Equal(l_slots, l_profile.BrainPowerFilledSlots);
        Assert.Equal(l_gold - l_cost, l_profile.Currency.GoldCoins);
        GameBoot.Step(30);

        // The free refill asks for an ad, which grants nothing here.
        l_profile.BrainPowerFilledSlots = 0;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.TopBar, "m_energyButton"));
        GameBoot.Step(1);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.Popups.CurrentPopup, "m_free"));
        Assert.Equal(0, l_profile.BrainPowerFilledSlots);
        GameBoot.Step(30);

        // Without enough gold: the insufficient-currency popup, whose button opens the store's gold tab.
        l_profile.Currency.SubtractCurrency(new CurrencyHolder(l_profile.Currency.GoldCoins, 0));
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.TopBar, "m_energyButton"));
        GameBoot.Step(1);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.Popups.CurrentPopup, "m_refillButton"));
        // Without the gold, the refill click fills no slot and leaves the insufficient currency
        // popup on top; only that popup's store button changes the menu state.
        Assert.Equal(0, l_profile.BrainPowerFilledSlots);
        InsufficientCurrencyPopup l_warning = Assert.IsType<InsufficientCurrencyPopup>(l_menu.Popups.CurrentPopup);
        l_warning.OnStoreClicked();
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.IN_APP_PURCHASE_SERVER, l_menu.Menu.CurrentMenuState);
        Assert.Equal(eIAPTabs.GoldCoins, ((IAPState)l_menu.Machine.GetState(eMenuStates.IN_APP_PURCHASE_SERVER)).SelectIAPTab);
    }

    /// <summary>Ends the running timer whose key ends so, as if its time had passed.</summary>
    private static void TimeobjectEnd(string a_keyEnd)
    {
        // Find returns null when no timer key ends with a_keyEnd, and the assignment then throws.
        GameManager.Instance.TimerMgr.m_timerList.Find(t => t.m_key.EndsWith(a_keyEnd)).m_timeRemainingInSeconds = 0;
    }

    [Fact]
    public void SunshineMeterShowsTheLeaguesSunshineAndItsHelp()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = OpenMenu();
        GameBoot.Step(1);
        GameManager.Instance.PlayerProfile.SunShine.Collected = 3;
        // Setting the top bar for the league map shows the collected sunshine over the leagues'
        // total, and the fill is their ratio, checked to three decimals; with the total of 16 seen
        // in LeagueMapTests, that is 3/16 = 0.1875.
        l_menu.TopBar.SetScreenTopBar(eMenuStates.LEAGUE_SELECTION);
        int l_total = ((LeagueManager)GameManager.Instance.CurrentGameModeManager).GetTotalSunShineForLeagues();
        Assert.Equal("3/" + l_total, Scene.Get<UILabel>(l_menu.TopBar, "m_sunshineValue").text);
        Assert.Equal(3f / l_total, Scene.Get<UISprite>(l_menu.TopBar, "m_hudSunshineFillSprite").fillAmount, 3);

        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.TopBar, "m_sunshineObj"));
        Assert.Equal("SunShineFormulaHelpPopup", l_menu.Popups.CurrentPopup.PopUpID);
    }

    [Fact]
    public void LevelUpOpensThePopupWithTheNewLevelAndPaysItsRewardOnce()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = OpenMenu();
        GameBoot.Step(1);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        int l_silver = l_profile.Currency.SilverCoins;

        // One XP step plus 10 reaches level 2 with 10 XP carried over. The popup shows level 2 and
        // a 500 silver reward that is already paid, and 60 more frames leave silver unchanged, so
        // the reward is paid once.
        l_profile.XpInfo.IncrementXP(l_profile.XpInfo.XPStep + 10);
        GameBoot.Step(2);
        WranglerLvlUpPopupController l_popup = Assert.IsType<WranglerLvlUpPopupController>(l_menu.Popups.CurrentPopup);
        Assert.Equal("2", Scene.Get<UILabel>(l_popup, "m_wrngLvl").text);
        Assert.Equal("500", Scene.Get<UILabel>(l_popup, "m_rewardGoldSilver").text);
        Assert.Equal(l_silver + 500, l_profile.Currency.SilverCoins);

        GameBoot.Step(60);
        Assert.Equal(l_silver + 500, l_profile.Currency.SilverCoins);
        Assert.Equal(10, l_profile.XpInfo.XP);
    }
}
