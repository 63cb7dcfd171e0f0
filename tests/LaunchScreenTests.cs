/*
 * Builds launch screens and their controller by hand, then steps frames and checks which screen
 * objects are active and which scenes have loaded. The screens are handed over out of ID order, so
 * the first test shows that the controller orders them by ScreenID. The zero-second unskippable
 * screen comes first. The 1000-second skippable one then waits for a tap on the tap area before
 * MenuScene loads. The other tests show that a tap on an unskippable screen does nothing and that
 * m_skipIntro loads the next scene at once.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The launch screens show in ScreenID order, timed or tap-to-skip, then open the next scene.</summary>
public class LaunchScreenTests
{
    private static LaunchScreens Screen(int a_id, float a_seconds, bool a_skippable, out GameObject a_base)
    {
        // The base starts inactive, so if it is active later, only the controller can have
        // activated it; the 0.1 s alpha tween is what the play tween on it runs.
        a_base = new GameObject("Screen" + a_id);
        a_base.SetActive(false);
        TweenAlpha l_tween = a_base.AddComponent<TweenAlpha>();
        l_tween.duration = 0.1f;
        UIPlayTween l_play = a_base.AddComponent<UIPlayTween>();
        l_play.tweenTarget = a_base;

        LaunchScreens l_screen = new LaunchScreens();
        Set(l_screen, "m_screenID", a_id);
        Set(l_screen, "m_baseGameObject", a_base);
        Set(l_screen, "m_tweenAnim", l_play);
        Set(l_screen, "m_timeInSec", a_seconds);
        Set(l_screen, "m_isSkipable", a_skippable);
        return l_screen;
    }

    private static void Set(object a_target, string a_field, object a_value)
    {
        // Looks the field up on the object's runtime type, public or not; a misspelt name makes
        // GetField return null, and SetValue then throws.
        a_target.GetType().GetField(a_field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(a_target, a_value);
    }

    private static LaunchScreenController Controller(params LaunchScreens[] a_screens)
    {
        GameObject l_go = new GameObject("(LaunchScreen)");
        // AddComponent on an inactive object defers Awake and OnEnable until SetActive(true)
        // below, so the screens, the next scene and the tap area are set before they run.
        l_go.SetActive(false);
        LaunchScreenController l_controller = l_go.AddComponent<LaunchScreenController>();
        l_controller.m_nextScene = eScene.MENU_SCENE;
        l_controller.m_launchScreens = a_screens;
        l_controller.m_baseGO = new GameObject("TapArea");
        Set(l_controller, "m_texture", new UITexture[0]);
        l_go.SetActive(true);
        return l_controller;
    }

    [Fact]
    public void TimedThenSkippedScreenOpenTheNextScene()
    {
        GameBoot.NewDataFolder();
        GameObject l_logo, l_splash;
        // Given out of order: ScreenID decides the order.
        LaunchScreens l_second = Screen(2, 1000f, true, out l_splash);
        LaunchScreens l_first = Screen(1, 0f, false, out l_logo);
        LaunchScreenController l_controller = Controller(l_second, l_first);

        GameBoot.Step(2);
        Assert.True(l_logo.activeSelf);
        Assert.False(l_splash.activeSelf);

        GameBoot.Step(40);
        Assert.False(l_logo.activeSelf);
        Assert.True(l_splash.activeSelf);
        Assert.Empty(EngineLoop.LoadedScenes);

        // The second screen stays until tapped.
        NGUIStandIn.Click(l_controller.m_baseGO);
        GameBoot.Step(10);
        Assert.False(l_splash.activeSelf);
        Assert.Equal(new[] { "MenuScene" }, EngineLoop.LoadedScenes);
    }

    [Fact]
    public void TapOnAScreenThatCannotBeSkippedIsIgnored()
    {
        GameBoot.NewDataFolder();
        GameObject l_logo;
        LaunchScreenController l_controller = Controller(Screen(1, 1000f, false, out l_logo));
        GameBoot.Step(10);

        NGUIStandIn.Click(l_controller.m_baseGO);
        GameBoot.Step(10);

        Assert.True(l_logo.activeSelf);
        Assert.Empty(EngineLoop.LoadedScenes);
    }

    [Fact]
    public void SkipIntroOpensTheNextSceneAtOnce()
    {
        GameBoot.NewDataFolder();
        GameObject l_logo;
        LaunchScreenController l_controller = Controller(Screen(1, 1000f, false, out l_logo));
        l_controller.m_skipIntro = true;
        GameBoot.Step(2);

        Assert.False(l_logo.activeSelf);
        Assert.Equal(new[] { "MenuScene" }, EngineLoop.LoadedScenes);
    }
}
