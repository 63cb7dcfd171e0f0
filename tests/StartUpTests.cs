using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The start-up on a first and on a later launch.</summary>
public class StartUpTests
{
    [Fact]
    public void FirstLaunchLoadsTheDataAndAsksForTheTutorialFight()
    {
        GameBoot.NewDataFolder();
        RGPlugins.PluginsManager.SentEvents.Clear();
        GameBoot.Launch(3);
        GameManager l_game = GameManager.Instance;

        Assert.True(l_game.CurrentGameConfig.IsGameFirstLaunch);
        Assert.Equal(new[] { "Game_First_Launch=", "Game_Launch=" }, RGPlugins.PluginsManager.SentEvents);
        Assert.True(l_game.CurrentGameModeManager.ModeList.Count >= 2);
        // The tutorial is the first fight of the first league, played with the borrowed mauler_4.
        Assert.Same(l_game.CurrentGameModeManager.ModeList[0].AllFights[0], l_game.CurrentFightMode);
        Assert.Equal("mauler_4", l_game.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key);
        Assert.Equal(new[] { "LoadingScene", "FightScene" }, EngineLoop.LoadedScenes);
    }

    [Fact]
    public void LaterLaunchKeepsTheProfileAndAsksForTheTutorialUntilItIsPlayed()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        int l_gold = GameManager.Instance.PlayerProfile.Currency.GoldCoins + 7;
        GameManager.Instance.PlayerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, 7);
        GameBoot.Quit();

        RGPlugins.PluginsManager.SentEvents.Clear();
        GameBoot.Launch(3);
        Assert.False(GameManager.Instance.CurrentGameConfig.IsGameFirstLaunch);
        Assert.Equal(new[] { "Game_Launch=" }, RGPlugins.PluginsManager.SentEvents);
        Assert.Equal(l_gold, GameManager.Instance.PlayerProfile.Currency.GoldCoins);
        Assert.Equal(new[] { "LoadingScene", "FightScene" }, EngineLoop.LoadedScenes);

        // Once the tutorials are over, the start asks for the menu.
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.Equal(new[] { "LoadingScene", "MenuScene" }, EngineLoop.LoadedScenes);
    }

    [Fact]
    public void WhatIsSavedWhenTheGameGoesToTheBackgroundSurvivesAKill()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.TimerMgr.RegisterTimeEvent("delivery", () => { }, TimerManager.eUnitType.HOURS, 1);
        // As the engine sends them when the player leaves the game: focus lost, then paused.
        EngineLoop.SendApplicationFocus(false);
        EngineLoop.SendApplicationPause(true);

        // Killed in the background: nothing more is saved.
        GameBoot.Restart();
        GameBoot.Launch(3);
        string l_key = "delivery";
        Assert.False(GameManager.Instance.CurrentGameConfig.IsGameFirstLaunch);
        Assert.True(GameManager.Instance.TimerMgr.IsKeyExist(ref l_key));
    }
}
