using System.Linq;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The hangout wheels and their free-spin meter, set up as the menu scene holds them.</summary>
public class HangoutTests
{
    /// <summary>A wheel prefab: a scroll view whose wrap content holds a pool of icons and centres on them, and a
    /// spin button that sends the wheel OnSpinClick.</summary>
    internal static GameObject WheelPrefab()
    {
        SpinningWheel l_wheel = Scene.Prefab<SpinningWheel>("Wheel");
        UIScrollView l_view = Scene.Get<UIScrollView>(l_wheel, "m_scrollViewSpin");
        UIWrapContent l_content = Scene.Get<UIWrapContent>(l_wheel, "m_wrapContent");
        l_content.transform.parent = l_view.transform;
        l_content.gameObject.AddComponent<UICenterOnChild>();
        for (int i = 0; i < 3; i++)
        {
            NGUITools.AddChild(l_content.gameObject).AddComponent<UITexture>();
        }
        UIButtonMessage l_message = Scene.Get<UIButton>(l_wheel, "m_spinBtn").gameObject.AddComponent<UIButtonMessage>();
        l_message.target = l_wheel.gameObject;
        l_message.functionName = "OnSpinClick";
        return l_wheel.gameObject;
    }

    /// <summary>The hangout screen, active as the scene holds it (its state hides it once built): the wheel grid, and
    /// the meter grid holding its free-spin cell.</summary>
    private static HangoutController HangoutScreen(MenuScene a_menu)
    {
        HangoutController l_hangout = a_menu.Screen<HangoutController>(eMenuStates.HANGOUT);
        Scene.Set(l_hangout, "m_gachaSlotPrefAb", WheelPrefab());
        GameObject l_cell = Scene.Prefab<UISprite>("Cell").gameObject;
        l_cell.AddComponent<TweenColor>();
        Scene.Set(l_hangout, "m_freeSpinSlotPrefAb", l_cell);
        GameObject l_meter = Scene.Get<GameObject>(l_hangout, "m_freeSpinMeterGridRoot");
        l_meter.AddComponent<UIGrid>().sorting = UIGrid.Sorting.Horizontal;
        NGUITools.AddChild(l_meter).AddComponent<TweenColor>();
        return Scene.Activate(l_hangout);
    }

    private static SpinningWheel[] Wheels(HangoutController a_hangout)
    {
        return a_hangout.SpinRoot.Select(w => w.GetComponent<SpinningWheel>()).ToArray();
    }

    /// <summary>The colours the meter's cells go to, the free-spin cell last.</summary>
    private static Color[] Meter(HangoutController a_hangout)
    {
        BetterList<Transform> l_cells = Scene.Get<GameObject>(a_hangout, "m_freeSpinMeterGridRoot").GetComponent<UIGrid>().GetChildList();
        return l_cells.buffer.Take(l_cells.size).Select(c => c.GetComponent<TweenColor>().to).ToArray();
    }

    /// <summary>Spins a wheel and lets it stop on an icon.</summary>
    private static void Spin(SpinningWheel a_wheel)
    {
        Assert.True(NGUIStandIn.Click(a_wheel.SlotButton.gameObject));
        Assert.False(a_wheel.SlotButton.enabled);
        GameBoot.Step(120);
        Assert.True(a_wheel.SlotButton.enabled);
    }

    [Fact]
    public void SpinsFillTheMeterUntilAFreeSpinComes()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene();
        HomeTests.HomeScreen(l_menu);
        HangoutController l_hangout = HangoutScreen(l_menu);
        l_menu.Open(eMenuStates.HANGOUT);

        // Gacha/Gacha.txt: a meter of 5 cells, free spins on wheels 2, 0, 1 in turn; wheels of cost 100, 500 and 10
        // that fill 1, 2 and 3 cells.
        SpinningWheel[] l_wheels = Wheels(l_hangout);
        Assert.Equal(new[] { "100", "500", "10" }, l_wheels.Select(w => w.CostLabel));
        Assert.Equal(6, Meter(l_hangout).Length);
        Assert.All(Meter(l_hangout).Take(5), c => Assert.Equal(Color.red, c));

        Spin(l_wheels[2]);
        Assert.Equal(new[] { Color.green, Color.green, Color.green, Color.red, Color.red }, Meter(l_hangout).Take(5));

        // The meter full, the free spin goes to wheel 2 and the free-spin cell lights.
        Spin(l_wheels[1]);
        Assert.Equal(Color.yellow, Meter(l_hangout)[5]);
        Assert.Equal("Free", l_wheels[2].CostLabel);
        Assert.True(l_wheels[2].GivingFreeSpin);

        // Taking it empties the meter and gives the wheel its cost back.
        Spin(l_wheels[2]);
        Assert.Equal("10", l_wheels[2].CostLabel);
        Assert.All(Meter(l_hangout).Take(5), c => Assert.Equal(Color.red, c));
        Assert.Equal(Color.blue, Meter(l_hangout)[5]);

        NGUIStandIn.Click(Scene.Get<GameObject>(l_hangout, "m_btnClose"));
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Machine.CurrentState);
    }

    [Fact]
    public void MeterWrapsAndFreeSpinsGoToTheWheelsInTurn()
    {
        HangoutState l_state = new HangoutState((uint)eMenuStates.HANGOUT, eMenuStates.HANGOUT.ToString(), null);
        Assert.Equal(new[] { 1, 2, 3 }, l_state.Slots.Select(s => s.FreeSpinSlotFilledOnSpin));
        Assert.Equal(eCurrencyType.CURRENCY_GOLD_COINS, l_state.Slots[2].CurrencyType);

        // The filled count is kept modulo the meter's 5 cells.
        l_state.TotalFilledSlotsFreeMeter = 7;
        Assert.Equal(2, l_state.TotalFilledSlotsFreeMeter);

        // Not random: free spins follow the sequence 2, 0, 1 and start over.
        Assert.False(l_state.RandomSpinType);
        Assert.Equal(new[] { 2, 0, 1, 2 }, Enumerable.Range(0, 4).Select(i => l_state.GetCurrentFreeSpinIndex()));
    }
}
