using RGPlugins;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>J26 and J27: rewarded ads, game services and the rating rule, on their stand-ins.</summary>
public class AdsAndServicesTests
{
    [Fact]
    public void AnAdThatIsNotWatchedGrantsNothing()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene();
        l_menu.Popup<ManageEnergyPopup>("ManageEnergyPopup");
        l_menu.Open(eMenuStates.NONE);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        int l_gold = l_profile.Currency.GoldCoins;
        int l_silver = l_profile.Currency.SilverCoins;

        // The rewarded video: shown in the first zone, reported as not watched; the waterfall is told it was shown.
        AdcolonyManager.InitializeManager();
        GameBoot.Step(1);
        bool? l_shown = null;
        WaterFallModel.Instance.ShowRewardAction = a_shown => l_shown = a_shown;
        AdcolonyManager.Instance.ShowAdColonyAd();
        Assert.True(l_shown);
        Assert.Equal(l_gold, l_profile.Currency.GoldCoins);
        Assert.Equal(l_silver, l_profile.Currency.SilverCoins);
        Assert.Null(l_menu.Popups.CurrentPopup);

        // The energy popup's free refill asks for an ad, which gives no energy.
        l_profile.BrainPowerFilledSlots = 1;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_menu.TopBar, "m_energyButton"));
        ManageEnergyPopup l_popup = Assert.IsType<ManageEnergyPopup>(l_menu.Popups.CurrentPopup);
        GameBoot.Step(1);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_popup, "m_free"));
        GameBoot.Step(30);
        Assert.Equal(1, l_profile.BrainPowerFilledSlots);
        Assert.Null(l_menu.Popups.CurrentPopup);
    }

    [Fact]
    public void ServicesAreNotSignedInAndSessionsAreCountedAcrossLaunches()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameBoot.Quit();
        GameBoot.Launch(3);
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.Equal(3, GameManager.Instance.RatingManager.SessionCount);

        // The home screen's services button only asks for a sign-in, which never succeeds: no services popup.
        MenuScene l_menu = new MenuScene();
        HomeScreenStateController l_home = HomeTests.HomeScreen(l_menu);
        l_menu.Open(eMenuStates.HOME_SCREEN);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_home, "m_gameServices"));
        Assert.False(GameServices.Instance.IsUserAuthenticated);
        Assert.Null(l_menu.Popups.CurrentPopup);
    }
}
