/*
 * Plays whole fights through the FightScene objects and checks what each one settles. The league
 * fight runs from its intros through the countdown, a challenge payout, boosts, the special and
 * the rip-off, to saved wins and unlocks. Other tests cover the result screen and its one-time
 * canister reward, the grind, wrangler and boss fights, a loss, and the tutorial fight.
 * KnockOutAndRipOff ends a fight from the FIGHT state. MenuAskedFor waits for a MenuScene load and
 * returns the menu state the game asked to open. Several tests quit and launch again to check what
 * was saved.
 */
using System.Collections.Generic;
using Custom.UFE;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>Fights played from the fight scene's objects, their result and rewards.</summary>
public class FightTests
{
    /// <summary>
    /// Casts the mode at this index to LeagueMode, which gives access to its AllFights, GrindFights
    /// and WranglerFights lists.
    /// </summary>
    static LeagueMode League(int a_index)
    {
        return (LeagueMode)GameManager.Instance.CurrentGameModeManager.ModeList[a_index];
    }

    /// <summary>Player 1 swipes until player 2 is out, then follows the rip-off hints.</summary>
    internal static void KnockOutAndRipOff(FightScene a_scene)
    {
        // Callers start with the AI dormant, so the fight leaves FIGHT only by the opponent's
        // knockout, as the assert checks.
        while (a_scene.State == eInGameStates.FIGHT)
        {
            a_scene.Swipe(eSwipeDirection.RIGHT);
        }
        Assert.Equal(eInGameStates.PLAYER1_RIP_OFF_QTE, a_scene.State);
        a_scene.FollowRipOffHints();
    }

    /// <summary>Steps until the fight asks for the menu; the menu's first screen.</summary>
    internal static eMenuStates MenuAskedFor(FightScene a_scene)
    {
        // Counting from the loads made before the wait keeps an earlier MenuScene entry from
        // ending it. StartStateForMenu is the state the menu opens with.
        int l_loads = EngineLoop.LoadedScenes.Count;
        Assert.True(a_scene.StepUntil(() => EngineLoop.LoadedScenes.LastIndexOf("MenuScene") >= l_loads));
        return GameManager.Instance.MenuConfigObj.StartStateForMenu;
    }

    [Fact]
    public void LeagueFightRunsFromCountdownToRipOffAndSettlesItsResult()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        PlayerProfile l_profile = l_game.PlayerProfile;
        PlayerZombieConfig l_config = l_profile.ZombieConfigMgr.SelectedZombieConfig;
        // weapon_8 is marked bought and equipped, so this fight uses one of its battle slots, as
        // checked at the end.
        Equipment l_weapon = l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_8");
        l_weapon.IsPurchased = true;
        l_config.SetEquippedWeaponFromKey("weapon_8");
        int l_slots = l_weapon.BattleSlots;
        BoostBase l_boost = l_profile.Inventory.BoostMgr.GetBoostByStringID("HEALTH_REFILL");
        l_boost.PurchaseThisBoost(1);
        FightModeBase l_fight = League(0).AllFights[1];

        // On the pre-fight screen an owned boost is taken only by a tap on its kind's slot; a tap past the last takes none.
        PrefightScreenController l_prefight = new LeagueScene().OpenPrefight(l_fight).Screen;
        PreFightBoostHandler l_boosts = l_prefight.PrefightBoostHandler;
        UISprite l_slot = Scene.Get<UISprite>(l_boosts, "m_playerNormalBoost");
        // The normal slot is hidden until a boost is taken.
        Assert.False(l_slot.gameObject.activeSelf);
        // An SP boost tap takes nothing, since only a normal boost is owned.
        l_boosts.OnPlayerSPBoostClicked();
        Assert.Null(l_profile.Inventory.BoostMgr.CurrentSPBoost);
        // After two taps the slot is still empty, and the third shows HEALTH_REFILL's icon: the
        // taps step through the choices, and one of them is no boost.
        l_boosts.OnPlayerNormalBoostClicked();
        l_boosts.OnPlayerNormalBoostClicked();
        Assert.False(l_slot.gameObject.activeSelf);
        l_boosts.OnPlayerNormalBoostClicked();
        Assert.Equal(l_boost.BoostIconName, l_slot.spriteName);
        // Fight asks for the fight scene. The scene is then built directly rather than through
        // Start, so the fight can be followed from player 1's intro.
        l_prefight.OnFightClicked();
        GameBoot.Step(1);
        FightScene l_scene = new FightScene();

        // Both zombies: the player's selected config and the opponent from the fight's data.
        Assert.Same(l_config, l_scene.P1.MyZombieConfig);
        Assert.Equal("brute_1", l_scene.P2.MyZombieConfig.MyZombie.Key);
        Assert.Equal(eInGameStates.PLAYER1_INTRO, l_scene.State);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.PLAYER2_INTRO));
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.COUNTDOWN321));
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        // A bite swiped during the countdown does nothing.
        l_scene.Swipe(eSwipeDirection.DOWN, 3);
        l_scene.Swipe(eSwipeDirection.UP, 30);
        Assert.Equal(l_scene.P2.HealthMgr.MaxHealth, l_scene.P2.HealthMgr.CurrentHealth);
        Assert.False(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT, 80 - 33));
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT, 20));
        Assert.Equal("FIGHT!", Scene.Get<UILabel>(l_scene.Hud.InGameTextHandler, "m_label").text);
        int l_silver = l_profile.Currency.SilverCoins;

        // After "FIGHT!" the same bite lands and meets a challenge at once: its reward is paid and its notice shown.
        l_scene.Swipe(eSwipeDirection.DOWN, 3);
        l_scene.Swipe(eSwipeDirection.UP, 30);
        // The bite's challenge pays before the result is computed: 100 silver earned and added at
        // once. The >= allows for other payouts during the same frames.
        SecondaryObjective l_bite = l_game.SecObjMgr.CollectionCurrentFightSecObj["OBJ_BITE_1"];
        Assert.True(l_bite.IsRewardAddedBeforeResultCalculation);
        Assert.Equal(100, l_bite.SecObjRewardEarned.CurrencyReward.SilverCoins);
        Assert.True(l_profile.Currency.SilverCoins >= l_silver + 100);
        // Silver is read again so the final check counts only the end-of-fight total.
        l_silver = l_profile.Currency.SilverCoins;
        Assert.True(l_scene.StepUntil(() => l_scene.Level.SecObjNotifHandler.IsNotificationActive, 30));
        Assert.Equal("Land a cinematic bite", Scene.Get<UILabel>(l_scene.Level.SecObjNotifHandler, "m_challengeInfo").text);
        // The HUD's boost button consumes the boost taken on the pre-fight screen.
        l_scene.Hud.PlayerHud.OnNormalBoostClicked();
        Assert.True(l_boost.IsConsumed);

        // The gauge fills with hits until the special can be used; it takes more than a hit.
        while (!l_scene.P1.GaugeMgr.IsSPAvailable(CharacterController.eSpecialMoves.SP1))
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        // One more left hit is measured as a baseline. The special's damage, taken from the health
        // left after that hit, must exceed it, and the special empties the gauge.
        float l_health = l_scene.P2.HealthMgr.CurrentHealth;
        l_scene.Swipe(eSwipeDirection.LEFT);
        float l_hit = l_health - l_scene.P2.HealthMgr.CurrentHealth;
        l_scene.Player.OnSpecialPressed(1);
        GameBoot.Step(1);
        Assert.Equal(eInGameStates.PLAYER1_SPMOVE1, l_scene.State);
        Assert.True(l_scene.StepUntil(() => l_scene.State != eInGameStates.PLAYER1_SPMOVE1, 100));
        Assert.True(l_health - l_hit - l_scene.P2.HealthMgr.CurrentHealth > l_hit);
        Assert.Equal(0f, l_scene.P1.GaugeMgr.Gauge);

        KnockOutAndRipOff(l_scene);
        // Within 200 frames of the rip-off the win state is reached, and a league win asks the
        // menu to open with the sunshine animation.
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.PLAYER1_WIN_FIGHT, 200));
        Assert.Equal(eMenuStates.SUNSHINE_ANIM, MenuAskedFor(l_scene));

        // The total with fight-end challenges exceeds the win reward alone and is exactly what the
        // profile gains after the bite's earlier payment. The boost is cleared and the weapon has
        // one battle slot fewer.
        Reward l_total = l_game.ScoreMgr.TotalRewardWithFightEndChallengesOnly;
        Assert.True(l_total.CurrencyReward.SilverCoins > l_fight.RewardOnWin.CurrencyReward.SilverCoins);
        Assert.Equal(l_silver + l_total.CurrencyReward.SilverCoins, l_profile.Currency.SilverCoins);
        Assert.Null(l_profile.Inventory.BoostMgr.CurrentNormalBoost);
        Assert.Equal(l_slots - 1, l_weapon.BattleSlots);

        // What the result saved is there on the next launch.
        GameBoot.Quit();
        GameBoot.Launch(3);
        l_fight = League(0).AllFights[1];
        // After the launch the saved data shows one win in one attempt, the bite met but not the
        // block, and the next fight unlockable. The boost count reads 0, where the -1 default
        // would mean the key was never saved.
        Assert.Equal(1, l_fight.FightWins);
        Assert.Equal(1, l_fight.FightAttempts);
        Assert.Equal(1, l_fight.ObjCollection["OBJ_BITE_1"]);
        Assert.Equal(0, l_fight.ObjCollection["OBJ_BLOCK_3"]);
        Assert.True(League(0).AllFights[2].CanBeUnLocked);
        Assert.Equal(0, DataUtility.GetInt("HEALTH_REFILL_boostCount", -1));
    }

    [Fact]
    public void ResultScreenShowsTheWinAndLeadsOnceToTheFightsCanisterReward()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        FightModeBase l_fight = League(0).GrindFights[0];
        // The first grind fight carries the FGR_SILVER_SMALL gacha reward, the canister whose free
        // draw is claimed below.
        Assert.Equal("FGR_SILVER_SMALL", l_fight.GachaReward);
        FightScene l_scene = FightScene.Start(l_fight);
        KnockOutAndRipOff(l_scene);
        eMenuStates l_start = MenuAskedFor(l_scene);

        // The home, result and gacha screens are built by other test classes' helpers before the
        // fight's start state is opened, so RESULT can hand off to them.
        LeagueScene l_league = new LeagueScene();
        HomeTests.HomeScreen(l_league.Menu);
        ResultScreenController l_result = l_league.Menu.Screen<ResultScreenController>(eMenuStates.RESULT);
        GachaScreenController l_gacha = GachaTests.GachaScreen(l_league.Menu);
        l_league.Menu.Open(l_start);
        Assert.Equal(eMenuStates.RESULT, l_league.Menu.Machine.CurrentState);
        Reward l_total = l_game.ScoreMgr.TotalRewardWithFightEndChallengesOnly;
        Assert.Equal("Victory!", Scene.Get<UILabel>(l_result, "m_resultLabel").text);
        Assert.Equal(l_total.CurrencyReward.SilverCoins.ToString(), Scene.Get<UILabel>(l_result, "m_silverLabel").text);
        Assert.Equal(l_total.XpReward.ToString(), Scene.Get<UILabel>(l_result, "m_xpLabel").text);

        // The button goes on to the reward's free draw, whose silver lands in the profile.
        l_result.OnClick_Continue();
        Assert.Equal(eMenuStates.GATCHA_SCREEN, l_league.Menu.Machine.CurrentState);
        // A bronze canister is picked and its free button clicked; 100 frames let the draw finish
        // before the claim.
        GachaTests.PickCanister(l_gacha, eDrawType.Bronze);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_gacha.m_gachDisplay, "m_buttonFree"));
        GameBoot.Step(100);
        int l_silver = l_game.PlayerProfile.Currency.SilverCoins;
        NGUIStandIn.Click(Scene.Get<GameObject>(Scene.Get<SelectedCard>(l_gacha, "m_gachaSelection"), "m_claimButton"));
        // The claim adds 1000 silver and returns the menu to the home screen.
        Assert.Equal(l_silver + 1000, l_game.PlayerProfile.Currency.SilverCoins);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_league.Menu.Machine.CurrentState);

        // Given once: on a second visit the button leads to the league map.
        l_league.Menu.Machine.ChangeState(eMenuStates.RESULT);
        l_result.OnClick_Continue();
        Assert.Equal(eMenuStates.LEAGUE_SELECTION, l_league.Menu.Machine.CurrentState);
    }

    [Fact]
    public void GrindFightShowsACoinForEachNewComboAndUnlocksNothing()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        FightModeBase l_fight = League(0).GrindFights[0];
        bool l_nextUnlockable = League(0).AllFights[2].CanBeUnLocked;
        FightScene l_scene = FightScene.Start(l_fight);
        Assert.IsType<GalneLin.InGameGrindFightMode>(l_scene.Level.CurrentInGameFightMode);

        // The first quick pair of left swipes shows a pooled coin. The same pair again reuses that
        // object rather than taking a new one, and the coin is hidden again within 90 frames.
        l_scene.Swipe(eSwipeDirection.LEFT, 3);
        l_scene.Swipe(eSwipeDirection.LEFT, 30);
        PoolObject l_coin = PoolManager.Instamce.LastUsedObject;
        Assert.True(l_coin.gameObject.activeSelf);
        l_scene.Swipe(eSwipeDirection.LEFT, 3);
        l_scene.Swipe(eSwipeDirection.LEFT, 30);
        Assert.Same(l_coin, PoolManager.Instamce.LastUsedObject);
        Assert.True(l_scene.StepUntil(() => !l_coin.gameObject.activeSelf, 90));

        KnockOutAndRipOff(l_scene);
        Assert.Equal(eMenuStates.RESULT, MenuAskedFor(l_scene));
        Assert.Equal(1, l_fight.FightWins);
        // A grind fight pays only its win reward and leaves the next league fight's lock as it
        // was.
        Assert.Equal(l_fight.RewardOnWin.CurrencyReward.SilverCoins, l_game.ScoreMgr.TotalRewardWithFightEndChallengesOnly.CurrencyReward.SilverCoins);
        Assert.Equal(l_nextUnlockable, League(0).AllFights[2].CanBeUnLocked);
    }

    [Fact]
    public void WranglerFightEndsWhenTheClockRunsOutAndATieGoesToThePlayer()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        FightModeBase l_fight = League(0).WranglerFights[0];
        int l_gold = l_game.PlayerProfile.Currency.GoldCoins;
        FightScene l_scene = FightScene.Start(l_fight);
        Assert.IsType<GalneLin.InGameWranglerMode>(l_scene.Level.CurrentInGameFightMode);

        // The multiplier takes 30 frames as a second. For a TotalTime of 60 that is 30 * 57 = 1710
        // frames with the fight still on, and the end must then come within 150 more.
        Assert.False(l_scene.StepUntil(() => l_scene.State != eInGameStates.FIGHT, 30 * (l_fight.TotalTime - 3)));
        Assert.True(l_scene.StepUntil(() => l_scene.State != eInGameStates.FIGHT, 150));
        // The timer label reaches 0, and with the AI dormant and no hits the tie goes to player 1
        // as a timer win that pays the gold reward.
        Assert.Equal("0", Scene.Get<UILabel>(l_scene.Hud, "m_timerLabel").text);
        Assert.Equal(eInGameStates.PLAYER1_WIN_FIGHT, l_scene.State);
        Assert.True(l_scene.P1.IsTimerWin);
        Assert.Equal(eMenuStates.RESULT, MenuAskedFor(l_scene));
        Assert.Equal(l_gold + l_fight.RewardOnWin.CurrencyReward.GoldCoins, l_game.PlayerProfile.Currency.GoldCoins);
        Assert.Equal(1, l_fight.FightWins);
    }

    [Fact]
    public void BossFightWinUnlocksTheNextLeagueTheDefeatedZombieAndACrown()
    {
        GameManager l_game = FightScene.Boot("stalker_2");
        List<FightModeBase> l_fights = League(1).AllFights;
        // The last fight of league 1 is its boss fight.
        FightModeBase l_boss = l_fights[l_fights.Count - 1];
        Assert.Equal(eFightType.BOSS_FIGHT, l_boss.FightType);
        int l_gold = l_game.PlayerProfile.Currency.GoldCoins;
        FightScene l_scene = FightScene.Start(l_boss);
        // The boss's max health, truncated to int, equals GetTotalHealth.
        Assert.Equal(l_scene.P2.HealthMgr.GetTotalHealth(), (int)l_scene.P2.HealthMgr.MaxHealth);

        KnockOutAndRipOff(l_scene);
        MenuAskedFor(l_scene);
        Reward l_total = l_game.ScoreMgr.TotalRewardWithFightEndChallengesOnly;
        // Gold rises by the reward total plus 10 more, and stalker_3 joins the main unlock list.
        Assert.Equal(l_gold + l_total.CurrencyReward.GoldCoins + 10, l_game.PlayerProfile.Currency.GoldCoins);
        Assert.True(l_game.MonitorSys.MainUnlockList.ContainsKey("stalker_3"));

        GameBoot.Quit();
        GameBoot.Launch(3);
        // After the launch, league 2 can be unlocked and stalker_3 is no longer marked to unlock
        // on defeat.
        Assert.True(League(2).CanBeUnLocked);
        Assert.False(l_game.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey("stalker_3").MyZombie.IsToUnlockOnDefeat);
    }

    [Fact]
    public void LostFightPaysTheLossOnlyAndTakesTheEnergy()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        PlayerProfile l_profile = l_game.PlayerProfile;
        FightModeBase l_fight = League(0).AllFights[1];
        // Energy, silver and XP are read before the fight so the loss is measured from them.
        int l_energy = l_profile.BrainPowerFilledSlots;
        int l_silver = l_profile.Currency.SilverCoins;
        int l_xp = l_profile.XpInfo.XP;
        FightScene.Choose(l_fight);
        // Built without Start, the AI is never put to sleep and fights the idle player.
        FightScene l_scene = new FightScene();

        // The AI fights; the player does nothing.
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.PLAYER1_LOSE_FIGHT));
        Assert.False(l_scene.P1.HealthMgr.IsAlive);
        Assert.Equal(eMenuStates.RESULT, MenuAskedFor(l_scene));
        Assert.False(l_game.ScoreMgr.IsWin);
        // The loss adds only the fight's losing silver, gives no XP and takes ZombieBattleUse
        // energy slots.
        Assert.Equal(l_silver + l_fight.RewardOnLose.CurrencyReward.SilverCoins, l_profile.Currency.SilverCoins);
        Assert.Equal(l_xp, l_profile.XpInfo.XP);
        Assert.Equal(l_energy - l_fight.ZombieBattleUse, l_profile.BrainPowerFilledSlots);
        Assert.Equal(0, l_fight.FightWins);
        Assert.Equal(1, l_fight.FightAttempts);
        Assert.False(League(0).AllFights[2].CanBeUnLocked);
    }

    [Fact]
    public void TutorialFightResultMovesTheTutorialOnSoTheNextLaunchAsksForTheMenu()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager l_game = GameManager.Instance;
        // A new data folder launches straight into the tutorial fight.
        Assert.Equal(eFightType.TUTORIAL_FIGHT, l_game.CurrentFightMode.FightType);
        // As the tutorial's skip leaves it: the fight goes on without its lessons.
        l_game.ISInGameFTUE = false;
        l_game.ISInGameFTUESkip = true;
        FightScene l_scene = new FightScene();
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FTUE_LUCREZIA_POPUP));
        // The tutorial's phase starts the countdown.
        l_scene.Level.CurrentInGameFightMode.Start321CountDown();
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT));
        // Here the AI is put to sleep only once FIGHT has begun.
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);

        while (l_scene.State == eInGameStates.FIGHT)
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        Assert.Equal(eInGameStates.PLAYER1_WIN_FIGHT, l_scene.State);
        MenuAskedFor(l_scene);
        // The result moves the tutorial to FTUE_RESULT, so the next launch loads MenuScene and not
        // FightScene.
        Assert.Equal(eFtuePhases.FTUE_RESULT, l_game.MyFtueManager.CurrentStage);

        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.DoesNotContain("FightScene", EngineLoop.LoadedScenes);
        Assert.Contains("MenuScene", EngineLoop.LoadedScenes);
    }
}
