/*
 * Launches on fresh data and checks what the game reads for its leagues: their keys and order, the
 * sewer league's fights and one fight's details. It then checks the lock states of a first launch
 * and that a saved fight unlock survives a quit and relaunch.
 */
using System.Collections.Generic;
using SecureData;
using Xunit;

/// <summary>Leagues and their fights read from the data, with the lock states of a first launch.</summary>
public class LeagueTests
{
    [Fact]
    public void LeaguesAndTheirFightsAreReadFromTheData()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        List<GameModeBase> l_leagues = GameManager.Instance.CurrentGameModeManager.ModeList;

        Assert.Equal(new[] { "sewer_league", "graveyard_league", "salvage_league" }, l_leagues.ConvertAll(l => l.Key));
        LeagueMode l_sewer = (LeagueMode)l_leagues[0];
        Assert.Equal("KEY_LEAGUE_SEWER", l_sewer.Name);
        Assert.Equal(eScene.ARENA_SEWER, l_sewer.Arena);
        Assert.Equal(new[] { "fight_1", "fight_2", "fight_3", "fight_4", "fight_5" }, l_sewer.AllFights.ConvertAll(f => f.Key));
        // The sewer league keeps its fights in three lists: five in AllFights, two grind fights
        // and one wrangler fight.
        Assert.Equal(2, l_sewer.GrindFights.Count);
        Assert.Single(l_sewer.WranglerFights);

        FightModeBase l_fight = l_sewer.AllFights[1];
        Assert.Equal(eFightType.LEAGUE_FIGHT, l_fight.FightType);
        Assert.Equal("opp_2", l_fight.OpponentKey);
        Assert.Equal(250, l_fight.RewardOnWin.CurrencyReward.SilverCoins);
        Assert.Equal(50, l_fight.RewardOnWin.XpReward);
        // The sewer league's first fight is its tutorial, while the second is a plain league
        // fight.
        Assert.Equal(eFightType.TUTORIAL_FIGHT, l_sewer.AllFights[0].FightType);
    }

    [Fact]
    public void FirstLaunchLocksAllButTheFirstTwoFightsAndKeepsTheSavedStateLater()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        List<GameModeBase> l_leagues = GameManager.Instance.CurrentGameModeManager.ModeList;

        Assert.True(l_leagues[0].IsLocked);
        Assert.True(l_leagues[0].CanBeUnLocked);
        Assert.True(l_leagues[1].IsLocked);
        Assert.False(l_leagues[1].CanBeUnLocked);
        List<FightModeBase> l_fights = l_leagues[0].AllFights;
        // On a first launch only the sewer league can be unlocked, and in it every fight is locked
        // but only the first two can be unlocked.
        Assert.True(l_fights[0].CanBeUnLocked && l_fights[1].CanBeUnLocked);
        Assert.True(l_fights.TrueForAll(f => f.IsLocked));
        Assert.False(l_fights[2].CanBeUnLocked);

        // A fight unlocked and saved stays so on the next launch.
        l_fights[2].IsLocked = false;
        // Only the fight at index 2 is unlocked and saved; after the relaunch, index 3 keeps its
        // first-launch lock.
        l_fights[2].SaveFightStats();
        GameBoot.Quit();
        GameBoot.Launch(1);
        l_leagues = GameManager.Instance.CurrentGameModeManager.ModeList;
        Assert.False(l_leagues[0].AllFights[2].IsLocked);
        Assert.True(l_leagues[0].AllFights[3].IsLocked);
    }
}
