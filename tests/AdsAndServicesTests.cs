using SecureData;
using UnityEngine;
using Xunit;

/// <summary>Rewarded ads that are not watched, and the home screen's game services button without a sign-in.</summary>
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

        // The rewarded video is reported as not watched.
        AdcolonyManager.InitializeManager();
        GameBoot.Step(1);
        AdcolonyManager.Instance.ShowAdColonyAd();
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
    public void WithoutASignInTheServicesButtonOpensNoPopup()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);

        // The home screen's services button only asks for a sign-in, which never succeeds: no services popup.
        MenuScene l_menu = new MenuScene();
        HomeScreenStateController l_home = HomeTests.HomeScreen(l_menu);
        l_menu.Open(eMenuStates.HOME_SCREEN);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_home, "m_gameServices"));
        Assert.Null(l_menu.Popups.CurrentPopup);
    }
}
