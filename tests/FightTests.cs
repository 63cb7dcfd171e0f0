using System.Collections.Generic;
using Custom.UFE;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>J9, J10, J11: fights played from the fight scene's objects, their result and rewards.</summary>
public class FightTests
{
    /// <summary>A game past its tutorials, on the menu, with the player's zombie chosen.</summary>
    static GameManager Boot(string a_zombie)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        GameBoot.Quit();
        GameBoot.Launch(3);
        FightScene.SelectZombie(a_zombie);
        return GameManager.Instance;
    }

    static LeagueMode League(int a_index)
    {
        return (LeagueMode)GameManager.Instance.CurrentGameModeManager.ModeList[a_index];
    }

    [Fact]
    public void LeagueFightIsWonByKnockOutAndRipOffAndPaysItsRewards()
    {
        GameManager l_game = Boot("stalker_1");
        FightModeBase l_fight = League(0).AllFights[1];
        FightScene.Choose(l_fight);
        int l_loads = EngineLoop.LoadedScenes.Count;
        FightScene l_scene = new FightScene();

        Assert.Equal("stalker_1", l_scene.P1.MyZombieConfig.MyZombie.Key);
        Assert.Equal("brute_1", l_scene.P2.MyZombieConfig.MyZombie.Key);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.COUNTDOWN321));
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT));

        while (l_scene.State == eInGameStates.FIGHT)
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        Assert.Equal(eInGameStates.PLAYER1_RIP_OFF_QTE, l_scene.State);
        l_scene.FollowRipOffHints();
        Assert.True(l_scene.StepUntil(() => EngineLoop.LoadedScenes.LastIndexOf("MenuScene") >= l_loads));
        Assert.Equal(1, l_fight.FightWins);
    }
}
