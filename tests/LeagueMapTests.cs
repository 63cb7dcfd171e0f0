using I2.Loc;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The league map, its league unlock, lock states, totals and fight type icons.</summary>
public class LeagueMapTests
{
    [Fact]
    public void AnUnlockableLeagueOpensItsFightsAndTellsItsMessages()
    {
        LeagueScene.NewPlayer();
        LeagueScene l_scene = new LeagueScene().Open();
        LeagueMode l_sewer = (LeagueMode)GameManager.Instance.CurrentGameModeManager.ModeList[0];
        FightInfo[] l_icons = l_scene.FightIcons(0);
        Assert.True(Scene.Get<GameObject>(l_icons[1], "m_lockedIcon").activeSelf);
        Assert.Equal("LeaguePlaylist", MasterAudio.CurrentPlaylistName);

        // The league's unlock, then the sweep over its fights, then the NPC and the first message.
        GameBoot.Step(130);
        Assert.True(Scene.Get<GameObject>(l_icons[0], "m_openIcon").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_icons[1], "m_openIcon").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_icons[2], "m_lockedIcon").activeSelf);
        UILabel l_message = Scene.Get<UILabel>(l_scene.UnlockMessage, "m_label");
        Assert.Equal(ScriptLocalization.Get("KEY_SEWER_UNLOCK_MSG_1"), l_message.text);
        l_scene.UnlockMessage.OnOkClicked();
        Assert.Equal(ScriptLocalization.Get("KEY_SEWER_UNLOCK_MSG_2"), l_message.text);
        l_scene.UnlockMessage.OnOkClicked();
        GameBoot.Step(60);

        Assert.False(l_sewer.IsLocked);
        Assert.False(l_sewer.CanBeUnLocked);
        Assert.False(LeagueUnlockAnimController.m_leagueUnlockIsOccuring);
        GameBoot.Quit();
        GameBoot.Launch(1);
        Assert.False(GameManager.Instance.CurrentGameModeManager.ModeList[0].IsLocked);
    }

    [Fact]
    public void OpenLeaguesShowTheirFightsStatesTypesTotalsAndAWonLeaguesCrownWithoutAnUnlock()
    {
        LeagueScene.NewPlayer();
        LeagueScene.OpenFight(1, 1);
        LeagueScene.OpenFight(0, 4);
        FightModeBase l_won = GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1];
        l_won.SaveSpecificObjectiveStars("OBJ_BLOCK_3", 1);
        GameManager.Instance.PlayerProfile.SunShine.Collected = 1;
        LeagueScene l_scene = new LeagueScene().Open();

        FightInfo[] l_icons = l_scene.FightIcons(1);
        Assert.True(Scene.Get<GameObject>(l_icons[0], "m_finishedIcon").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_icons[1], "m_openIcon").activeSelf);
        Assert.True(Scene.Get<GameObject>(l_icons[2], "m_lockedIcon").activeSelf);
        Assert.False(LeagueUnlockAnimController.m_leagueUnlockIsOccuring);
        UILeagueHandler[] l_leagues = Scene.Get<UILeagueHandler[]>(l_scene.Map, "m_leagues");
        Assert.False(l_leagues[1].IsLocked);
        Assert.True(l_leagues[2].IsLocked && !l_leagues[2].CanBeUnlocked);
        // Won: fights 1 to 4 (no star for the tutorial) and 6, one star each, and one challenge star;
        // of every league's stars. Sunshine: the one collected of every fight's bonus.
        Assert.Equal("5/77", Scene.Get<UILabel>(l_scene.Menu.TopBar, "m_labStar").text);
        Assert.Equal("1/16", Scene.Get<UILabel>(l_scene.Menu.TopBar, "m_sunshineValue").text);

        // Types: the sewer boss, the class fights (stamped without a zombie of the class), any zombie.
        Transform l_boss = Scene.Get<GameObject>(l_scene.FightIcons(0)[4], "m_typeIconRoot").transform.GetChild(0);
        Assert.True(Scene.Get<GameObject[]>(l_boss.GetComponent<BossIconController>(), "m_bossIcons")[0].activeSelf);
        Transform l_mauler = Scene.Get<GameObject>(l_icons[1], "m_typeIconRoot").transform.GetChild(0);
        Assert.True(Scene.Get<GameObject>(l_mauler.GetComponent<ClassStampController>(), "m_stamp").activeSelf);
        Transform l_stalker = Scene.Get<GameObject>(l_scene.FightIcons(2)[2], "m_typeIconRoot").transform.GetChild(0);
        Assert.False(Scene.Get<GameObject>(l_stalker.GetComponent<ClassStampController>(), "m_stamp").activeSelf);
        Assert.Equal("m_anythingGoes(Clone)", Scene.Get<GameObject>(l_icons[2], "m_typeIconRoot").transform.GetChild(0).name);

        // The first league's last fight, its boss, won: the map shows its crown, also after a relaunch.
        Assert.False(Crown(l_scene).activeSelf);
        FightScene l_fight = FightScene.Start(GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[4]);
        FightTests.KnockOutAndRipOff(l_fight);
        FightTests.MenuAskedFor(l_fight);
        Assert.True(Crown(new LeagueScene().Open()).activeSelf);
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.True(Crown(new LeagueScene().Open()).activeSelf);
    }

    /// <summary>The crown of the league the map is on.</summary>
    static GameObject Crown(LeagueScene a_scene)
    {
        return Scene.Get<GameObject>(Scene.Get<LeagueUnlockAnimController>(a_scene.Map, "m_leagueUnlockAnim"), "m_corwnIconBtnGo");
    }
}
