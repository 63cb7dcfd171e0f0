/*
 * Tests the fight-selection popup opened by clicking a fight icon on the league map. The first
 * test checks the description, the reward bar, the challenge bars with ticks for met challenges,
 * the sunshine and boss sections and the playlist. It also checks that Play moves the menu to the
 * pre-fight screen. The second test walks the boss fight's gate through three states: too few
 * stars, stars but one sunshine short, and both. Each time it checks whether Play's collider takes
 * clicks and whether the lock message shows.
 */
using I2.Loc;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The fight-selection popup a tapped fight opens, and the boss fight's gate.</summary>
public class FightSelectionTests
{
    [Fact]
    public void ATappedFightIsOfferedWithItsChallengesAndPlayOpensThePrefightScreen()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_fight = LeagueScene.OpenFight(0, 1);
        // One star is saved for the block challenge before the map opens, so its bar shows a tick
        // and the bite's bar does not.
        l_fight.SaveSpecificObjectiveStars("OBJ_BLOCK_3", 1);
        LeagueScene l_scene = new LeagueScene().Open();

        NGUIStandIn.Click(l_scene.FightIcons(0)[1].gameObject);
        FightSelectionPopup l_popup = l_scene.Top<FightSelectionPopup>();
        Assert.Equal(ScriptLocalization.Get("KEY_FIGHT_2_DESC"), Scene.Get<UILabel>(l_popup, "m_fightDescText").text);
        ChallengeBarHandler[] l_bars = Scene.Get<ChallengeBarHandler[]>(l_popup, "m_challengeBarHandler");
        // Bar 0 carries the fight's reward, and bars 1 and 2 carry its two challenges. Bar 3 is
        // hidden because there is no third challenge.
        Assert.Equal("250", Scene.Get<UILabel>(l_bars[0], "m_reward").text);
        Assert.Equal(ScriptLocalization.Get("KEY_OBJ_BLOCK_3"), Scene.Get<UILabel>(l_bars[1], "m_description").text);
        Assert.True(Scene.Get<UISprite>(l_bars[1], "m_tick").gameObject.activeSelf);
        Assert.Equal(ScriptLocalization.Get("KEY_OBJ_BITE_1"), Scene.Get<UILabel>(l_bars[2], "m_description").text);
        Assert.False(Scene.Get<UISprite>(l_bars[2], "m_tick").gameObject.activeSelf);
        Assert.False(l_bars[3].gameObject.activeSelf);
        Assert.True(Scene.Get<GameObject>(l_popup, "m_sunshineEmpty").activeSelf);
        Assert.False(Scene.Get<GameObject>(l_popup, "m_bossRoot").activeSelf);
        // The menu playlist plays while the popup is open; after closing, the boss test finds the
        // league playlist.
        Assert.Equal("MenuPlaylist", MasterAudio.CurrentPlaylistName);

        l_popup.OnPlayClick();
        // Twenty frames give the menu time to finish its change to PRE_FIGHT.
        GameBoot.Step(20);
        Assert.Equal(eMenuStates.PRE_FIGHT, l_scene.Menu.Machine.CurrentState);
        Assert.Equal(ScriptLocalization.Get(l_fight.OppZombieConfig.MyZombie.Name).ToUpper(), Scene.Get<UILabel>(l_scene.Screen, "m_labZombieNameOpp").text);
    }

    [Fact]
    public void TheBossFightPlaysOnlyWithBothItsStarsAndItsSunshine()
    {
        LeagueScene.NewPlayer();
        FightModeBase l_boss = LeagueScene.OpenFight(0, 4);
        LeagueScene l_scene = new LeagueScene().Open();
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        // A new player must start short of the boss's star requirement, or the locked case would
        // not be exercised.
        Assert.True(l_boss.StarsToUnlock > l_profile.StarsCollected);

        // Too few stars: Play is off and the message names the stars and the boss.
        NGUIStandIn.Click(l_scene.FightIcons(0)[4].gameObject);
        FightSelectionPopup l_popup = l_scene.Top<FightSelectionPopup>();
        // Play is disabled through its BoxCollider, the component that takes the click.
        Assert.False(l_popup.m_playBtn.GetComponent<BoxCollider>().enabled);
        string l_name = ScriptLocalization.Get(l_boss.OppZombieConfig.MyZombie.Name);
        // The lock message is the localized format filled with the star count first and the boss's
        // localized name second.
        Assert.Equal(string.Format(ScriptLocalization.Get("KEY_BOSS_FIGHT_LOCK_MSG"), l_boss.StarsToUnlock, l_name), Scene.Get<UILabel>(l_popup, "m_bossConditionLabel").text);
        l_popup.Close();
        GameBoot.Step(1);
        Assert.Equal("LeaguePlaylist", MasterAudio.CurrentPlaylistName);

        // The stars without the sunshine: still off.
        foreach (FightModeBase l_fight in l_boss.ParentMode.AllFights)
        {
            // The keys are copied to a list first, so the loop does not enumerate the collection
            // the saves write into.
            foreach (string l_objective in new System.Collections.Generic.List<string>(l_fight.ObjCollection.Keys))
            {
                l_fight.SaveSpecificObjectiveStars(l_objective, 1);
            }
        }
        Assert.True(l_boss.StarsToUnlock <= l_profile.StarsCollected);
        // One short of ReqSunShine keeps the gate closed even when the stars are enough.
        l_profile.SunShine.Collected = l_boss.ReqSunShine - 1;
        NGUIStandIn.Click(l_scene.FightIcons(0)[4].gameObject);
        l_popup = l_scene.Top<FightSelectionPopup>();
        Assert.False(l_popup.m_playBtn.GetComponent<BoxCollider>().enabled);
        l_popup.Close();

        // Both: Play is on.
        l_profile.SunShine.Collected = l_boss.ReqSunShine;
        // The popup is reopened after each change, so it reads the profile's new values.
        NGUIStandIn.Click(l_scene.FightIcons(0)[4].gameObject);
        l_popup = l_scene.Top<FightSelectionPopup>();
        Assert.True(l_popup.m_playBtn.GetComponent<BoxCollider>().enabled);
        Assert.False(Scene.Get<UILabel>(l_popup, "m_bossConditionLabel").gameObject.activeSelf);
    }
}
