using SecureData;
using UnityEngine;
using Xunit;

/// <summary>J5: the menu's top bar.</summary>
public class MenuTests
{
    [Fact]
    public void TopBarShowsTheProfile()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene().Open(eMenuStates.NONE);
        GameBoot.Step(2);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        Assert.Equal(l_profile.Currency.GoldCoins.ToString(), l_menu.TopBar.m_labCashGold.text);
    }
}
