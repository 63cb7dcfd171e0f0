using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The daily bonus wheel. It has no state in the menu, so the test joins its screen to a DailyBonus
/// state as the menu's machine joins the others.</summary>
public class DailyBonusTests
{
    [Fact]
    public void DailyBonusBuildsItsWheelAndClosesToTheLeagueSelection()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene().Open(eMenuStates.NONE);
        DailyBonusController l_bonus = Scene.Create<DailyBonusController>("DailyBonus", l_menu.Menu);
        Scene.Set(l_bonus, "m_slotPrefAbs", HangoutTests.WheelPrefab());
        DailyBonus l_state = new DailyBonus(0, "DAILY_BONUS", null);
        l_state.InitUIController(l_menu.Menu);
        l_state.StateController = l_bonus;
        int l_asked = -1;
        l_bonus.RegisterCallbacks(s => l_asked = s);

        // Shown, it adds its wheel once.
        Scene.Activate(l_bonus);
        GameBoot.Step(1);
        GameObject l_wheel = l_bonus.SpinRoot;
        Assert.NotNull(l_wheel.GetComponent<SpinningWheel>());
        l_bonus.gameObject.SetActive(false);
        l_bonus.gameObject.SetActive(true);
        Assert.Same(l_wheel, l_bonus.SpinRoot);

        // Close asks for the league selection and shows the top bar again.
        l_menu.TopBar.SetActive(false);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_bonus, "m_btnClose"));
        Assert.Equal((int)eMenuStates.LEAGUE_SELECTION, l_asked);
        Assert.True(l_menu.TopBar.gameObject.activeSelf);
    }
}
