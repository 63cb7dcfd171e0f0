/*
 * Runs fights through FightScene to check the combat rules. These are the damage formula with its
 * class modifiers, the opponent multiplier and the block, and the clock's decision by share of
 * health. The tests also check which challenges the player's actions meet, that a challenge pays
 * only the first time, and how the reward multiplier falls over repeated plays of each fight type.
 * Fight() reads a fight by league and index from the current game mode manager, so it needs a
 * booted game. Opponent() finds player 2's input controller by its object name, so it needs the
 * objects FightScene builds.
 */
using Custom.UFE;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The rules under the fights: damage, the time-out result, the challenges, the reward multiplier.</summary>
public class FightRuleTests
{
    static FightModeBase Fight(int a_league, int a_index)
    {
        return GameManager.Instance.CurrentGameModeManager.ModeList[a_league].AllFights[a_index];
    }

    static RalletecInputControllerPlayer2 Opponent()
    {
        return GameObject.Find("RalletecInputControllerPlayer2").GetComponent<RalletecInputControllerPlayer2>();
    }

    [Fact]
    public void DamageFollowsClassAdvantageTheOpponentsMultiplierAndBlockAndTheClockFavoursFullerHealth()
    {
        // A stalker against the sewer boss: a brute (stalkers beat brutes) with 1.5 times the health.
        FightScene.Boot("stalker_1");
        FightScene l_scene = FightScene.Start(Fight(0, 4));
        CharacterController l_player = l_scene.P1;
        CharacterController l_boss = l_scene.P2;
        // The boss's raw hit is its zombie's damage plus its weapon's total value; the multipliers
        // are applied in the asserts below.
        int l_bossDamage = l_boss.MyZombieConfig.MyZombie.Damage + l_boss.MyZombieConfig.MyWeapon.TotalValue;
        // Max health is the zombie's health times 1.5, truncated to int, plus the armor's total.
        // For example, health 100 and armor 20 give 150 + 20 = 170.
        Assert.Equal((int)(l_boss.MyZombieConfig.MyZombie.Health * 1.5f) + l_boss.MyZombieConfig.MyArmor.TotalValue, l_boss.HealthMgr.MaxHealth);

        // The boss's hit on the player: its damage, the boss multiplier 1.5, the stalker's +25% and the
        // brute's thick skin (its opponent takes 10% more from basic hits).
        float l_health = l_player.HealthMgr.CurrentHealth;
        // Start leaves the AI dormant, so this tap is the only attack, and 14 frames let it land.
        Opponent().OnAITap();
        GameBoot.Step(14);
        // Precision 2 compares to two decimal places, which leaves room for float rounding in the
        // chained product.
        Assert.Equal(l_bossDamage * 1.5f * 1.25f * 1.1f, l_health - l_player.HealthMgr.CurrentHealth, 2);

        // Blocked, half of it.
        l_health = l_player.HealthMgr.CurrentHealth;
        // Holding two fingers is the block. It is released only after the hit has landed, so the
        // halved damage is what gets measured.
        l_scene.Player.OnTwoFingerHold(true);
        Opponent().OnAITap();
        GameBoot.Step(14);
        l_scene.Player.OnTwoFingerHold(false);
        Assert.Equal(l_bossDamage * 1.5f * 1.25f / 2f * 1.1f, l_health - l_player.HealthMgr.CurrentHealth, 2);

        // The player's hit on the boss: its damage, the brute's -15%, no multiplier.
        l_health = l_boss.HealthMgr.CurrentHealth;
        l_scene.Swipe(eSwipeDirection.LEFT);
        Assert.Equal(l_player.MyZombieConfig.MyZombie.Damage * 0.85f, l_health - l_boss.HealthMgr.CurrentHealth, 2);

        // When the clock runs out, the lower share of health loses.
        Assert.True(l_player.HealthMgr.PercentHealth < l_boss.HealthMgr.PercentHealth);
        // A timer just above zero runs out within the five steps. After the two hits the player
        // holds the smaller share of health, so the boss wins on time.
        l_scene.Level.CurrentInGameFightMode.FightTimer = 0.1f;
        GameBoot.Step(5);
        Assert.Equal(eInGameStates.PLAYER1_LOSE_FIGHT, l_scene.State);
        Assert.True(l_boss.IsTimerWin);
        // The timer loss also leaves the losing player counted as not alive.
        Assert.False(l_player.HealthMgr.IsAlive);
    }

    [Fact]
    public void ChallengesCountTheirEventsAndPayTheFirstTimeOnly()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        PlayerProfile l_profile = l_game.PlayerProfile;
        BoostBase l_boost = l_profile.Inventory.BoostMgr.GetBoostByStringID("REFLEXES");
        // A bought REFLEXES boost is set as the current normal boost, for the HUD's boost click
        // further on.
        l_boost.PurchaseThisBoost(1);
        l_profile.Inventory.BoostMgr.CurrentNormalBoost = l_boost;
        FightModeBase l_fight = Fight(0, 4);
        string l_keys = "OBJ_NO_WEAPON,OBJ_BLOCK_3,OBJ_BITE_1,OBJ_PROJECTILE_2,OBJ_KNOCKDOWN_2,OBJ_CLASS_COMBO_2,OBJ_COMBO_5,"
            + "OBJ_BASIC5_3,OBJ_HITS_8,OBJ_TAUNT,OBJ_CONTROLS,OBJ_SP1,OBJ_QTE_MAX_1,OBJ_BOOST_1,OBJ_NO_LEFT_SWIPES,OBJ_RIP,OBJ_ALL_CHALLENGES";
        // Setting ObjectiveKeys and calling LoadObjectives before Start puts all seventeen
        // challenges into this fight.
        l_fight.ObjectiveKeys = l_keys;
        l_fight.LoadObjectives();
        FightScene l_scene = FightScene.Start(l_fight);
        l_scene.Player.OnTwoFingerHold(true);
        // Three hits from the dormant AI, each taken while blocking.
        for (int i = 0; i < 3; i++)
        {
            Opponent().OnAITap();
            GameBoot.Step(14);
        }
        l_scene.Player.OnTwoFingerHold(false);
        // Swipes are played in pairs: the first for 3 frames, the second for 60, so each pair is
        // entered as one quick sequence. The first pair, DOWN then UP, is the bite that is
        // repeated after the restart.
        eSwipeDirection[] l_combos = { eSwipeDirection.DOWN, eSwipeDirection.UP, eSwipeDirection.RIGHT, eSwipeDirection.LEFT, eSwipeDirection.RIGHT, eSwipeDirection.LEFT,
            eSwipeDirection.UP, eSwipeDirection.DOWN, eSwipeDirection.UP, eSwipeDirection.DOWN, eSwipeDirection.RIGHT, eSwipeDirection.DOWN, eSwipeDirection.RIGHT, eSwipeDirection.DOWN };
        for (int i = 0; i < l_combos.Length; i += 2)
        {
            l_scene.Swipe(l_combos[i], 3);
            l_scene.Swipe(l_combos[i + 1], 60);
        }
        for (int i = 0; i < 3; i++)
        {
            l_scene.Swipe(eSwipeDirection.DOWN);
        }
        l_scene.Player.OnTap();
        l_scene.Player.OnTauntPressed();
        GameBoot.Step(30);
        // A hit blocked ends the player's run of hits.
        Opponent().OnAITwoFingerHold();
        l_scene.Swipe(eSwipeDirection.UP);
        Opponent().OnAIBlockRelease();
        l_scene.Hud.PlayerHud.OnNormalBoostClicked();
        // Left swipes are repeated until the SP1 gauge is full, and then the special is used.
        while (!l_scene.P1.GaugeMgr.IsSPAvailable(CharacterController.eSpecialMoves.SP1))
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        l_scene.Player.OnSpecialPressed(1);
        // Five taps during the special, one a frame; the special state must then end within 100
        // frames.
        for (int i = 0; i < 5; i++)
        {
            l_scene.Player.OnTap();
            GameBoot.Step(1);
        }
        Assert.True(l_scene.StepUntil(() => l_scene.State != eInGameStates.PLAYER1_SPMOVE1, 100));
        // Left swipes take the boss to zero and move the fight to the rip-off, so the
        // no-left-swipes challenge cannot be met.
        while (l_scene.State == eInGameStates.FIGHT)
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        l_scene.FollowRipOffHints();
        // The scene count is taken before the finisher, so the wait ends only when a new scene
        // load is requested.
        int l_loads = EngineLoop.LoadedScenes.Count;
        Assert.True(l_scene.StepUntil(() => EngineLoop.LoadedScenes.Count > l_loads));

        string[] l_met = { "OBJ_NO_WEAPON", "OBJ_BLOCK_3", "OBJ_BITE_1", "OBJ_PROJECTILE_2", "OBJ_KNOCKDOWN_2", "OBJ_CLASS_COMBO_2", "OBJ_COMBO_5",
            "OBJ_BASIC5_3", "OBJ_HITS_8", "OBJ_TAUNT", "OBJ_CONTROLS", "OBJ_SP1", "OBJ_QTE_MAX_1", "OBJ_BOOST_1", "OBJ_RIP" };
        foreach (string l_key in l_met)
        {
            // The key is passed as the assert's message to name a failing challenge; ObjCollection
            // holds 1 for every challenge met and saved.
            Assert.True(l_game.SecObjMgr.CollectionCurrentFightSecObj[l_key].IsConditionAchievedThisAttempt, l_key);
            Assert.Equal(1, l_fight.ObjCollection[l_key]);
        }
        Assert.False(l_game.SecObjMgr.CollectionCurrentFightSecObj["OBJ_NO_LEFT_SWIPES"].IsConditionAchievedThisAttempt);
        // Besides the left-swipe challenge, the all-challenges one is unmet as well.
        Assert.False(l_game.SecObjMgr.CollectionCurrentFightSecObj["OBJ_ALL_CHALLENGES"].IsConditionAchievedThisAttempt);

        // The next attempt, after a restart, meets the bite again but pays nothing for it.
        GameBoot.Quit();
        // Quitting and launching reload the profile from saved data, and the bite still reads 1 in
        // the reloaded fight.
        GameBoot.Launch(3);
        FightScene.SelectZombie("stalker_1");
        l_game = GameManager.Instance;
        l_profile = l_game.PlayerProfile;
        l_fight = Fight(0, 4);
        l_fight.ObjectiveKeys = l_keys;
        l_fight.LoadObjectives();
        Assert.Equal(1, l_fight.ObjCollection["OBJ_BITE_1"]);
        l_scene = FightScene.Start(l_fight);
        // Silver is read after Start, so only the bite's payout could change it.
        int l_silver = l_profile.Currency.SilverCoins;
        l_scene.Swipe(eSwipeDirection.DOWN, 3);
        l_scene.Swipe(eSwipeDirection.UP, 60);
        Assert.True(l_game.SecObjMgr.CollectionCurrentFightSecObj["OBJ_BITE_1"].IsConditionAchievedThisAttempt);
        Assert.Equal(l_silver, l_profile.Currency.SilverCoins);
        // No challenge notification is queued either: the repeated bite is neither paid nor
        // announced.
        Assert.False(l_scene.Level.ChallengeNotifMgr.ContainsData);
    }

    [Fact]
    public void RewardMultiplierFallsWithEachPlayByFightType()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        LeagueMode l_league = (LeagueMode)l_game.CurrentGameModeManager.ModeList[0];
        // Rows follow this array: league fights 0, 1 and 4, the first grind fight and the first
        // wrangler fight. Columns are plays 1 to 6. For example, fights 1 and 4 fall by 0.2 a play
        // to a floor of 0.2, while the grind fight stays at 1.
        FightModeBase[] l_fights = { l_league.AllFights[0], l_league.AllFights[1], l_league.AllFights[4], l_league.GrindFights[0], l_league.WranglerFights[0] };
        float[][] l_expected =
        {
            new[] { 1f, 0f, 0f, 0f, 0f, 0f },
            new[] { 1f, 0.8f, 0.6f, 0.4f, 0.2f, 0.2f },
            new[] { 1f, 0.8f, 0.6f, 0.4f, 0.2f, 0.2f },
            new[] { 1f, 1f, 1f, 1f, 1f, 1f },
            new[] { 1f, 0f, 0f, 0f, 0f, 0f },
        };
        for (int i = 0; i < l_fights.Length; i++)
        {
            // GetRewardMultiplier reads the mode's current fight, so the fight is set before each
            // row is checked.
            l_game.CurrentGameMode.CurrentFight = l_fights[i];
            for (int l_play = 1; l_play <= 6; l_play++)
            {
                Assert.Equal(l_expected[i][l_play - 1], l_game.GetRewardMultiplier(l_play));
            }
            // Before the fight the coming play is priced: after one play, the second.
            Assert.Equal(l_expected[i][1], l_game.GetRewardMultiplier(1, false));
        }
    }
}
