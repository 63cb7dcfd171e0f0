/*
 * Assembles the menu scene's league map and pre-fight screen from plain objects and wires their
 * private references, so tests can open them on the data the game loaded. The constructor reads
 * the leagues from GameManager, so a game must have been launched first; NewPlayer does that on
 * fresh data, and OpenFight can change the saves before the scene is built. Open shows the map.
 * OpenPrefight selects a fight the way the menu does and lets the enter transition finish.
 * FightIcons and Top read back what a test checks.
 */
using System.Collections.Generic;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The menu scene with the league map (one icon per fight of the data) and the pre-fight screen as
/// the scene holds them, and the prefabs of the popups these screens open.
/// </summary>
public class LeagueScene
{
    public readonly MenuScene Menu;
    public readonly LeagueSelectionScreen Map;
    public readonly LeagueUnlockMsgController UnlockMessage;
    public readonly PreFightStateController Prefight;
    public readonly PrefightScreenController Screen;

    /// <summary>A new player past the tutorial (stalker_1 selected), the menu not yet open.</summary>
    public static void NewPlayer()
    {
        // A new process: no league unlock is running.
        LeagueUnlockAnimController.m_leagueUnlockIsOccuring = false;
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        // Marks the tutorial as forced complete and runs the tutorial check, so later tests start
        // with the tutorial stage already finished.
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_FORCE_COMPLETE;
        GameManager.Instance.MyFtueManager.CheckForFtueAction();
    }

    public LeagueScene()
    {
        Menu = new MenuScene();
        // The map component sits on the league selection handler's own object, which MenuScene
        // registered as the LEAGUE_SELECTION state object, and the handler is pointed at it.
        LeagueSelectionHandler l_handler = Menu.Screen<LeagueSelectionHandler>(eMenuStates.LEAGUE_SELECTION);
        Map = l_handler.gameObject.AddComponent<LeagueSelectionScreen>();
        Scene.Fill(Map);
        Scene.Set(l_handler, "m_leagueScreen", Map);
        Scene.Set(Map, "m_audioController", Scene.Create<AudioPlaylistController>("Music", Map));

        FightTypeIconController l_icons = Scene.Create<FightTypeIconController>("TypeIcons", Map);
        // Each class icon gets a ClassStampController, and the boss icon gets a BossIconController
        // with four child icons; LeagueMapTests reads m_stamp and m_bossIcons from what the fight
        // icons show under their type icon root.
        foreach (string l_class in new[] { "m_bruteClass", "m_maulerClass", "m_stalkerClass" })
        {
            Scene.Fill(Scene.Get<GameObject>(l_icons, l_class).AddComponent<ClassStampController>());
        }
        BossIconController l_boss = Scene.Get<GameObject>(l_icons, "m_bossFight").AddComponent<BossIconController>();
        GameObject[] l_bossIcons = new GameObject[4];
        for (int i = 0; i < l_bossIcons.Length; i++)
        {
            l_bossIcons[i] = new GameObject("Boss" + i);
            l_bossIcons[i].transform.parent = l_boss.transform;
        }
        Scene.Set(l_boss, "m_bossIcons", l_bossIcons);

        List<UILeagueHandler> l_leagues = new List<UILeagueHandler>();
        // One UILeagueHandler per league, in ModeList order, so m_leagues[i] and FightIcons(i)
        // belong to ModeList[i]; each of its three lists gets as many new icons as the league has
        // fights of that kind, all sharing the one type icon controller.
        foreach (GameModeBase l_league in GameManager.Instance.CurrentGameModeManager.ModeList)
        {
            UILeagueHandler l_leagueIcons = new UILeagueHandler();
            Scene.Set(l_leagueIcons, "m_leagueBG", new GameObject(l_league.Key));
            l_leagueIcons.FightsInLeague = Icons(l_league.AllFights.Count, l_icons);
            l_leagueIcons.GrindFightsInLeague = Icons(l_league.GrindFights.Count, l_icons);
            l_leagueIcons.WranglerFightsInLeague = Icons(l_league.WranglerFights.Count, l_icons);
            l_leagues.Add(l_leagueIcons);
        }
        Scene.Set(Map, "m_leagues", l_leagues.ToArray());

        LeagueUnlockAnimController l_unlock = Scene.Create<LeagueUnlockAnimController>("Unlock", Map);
        // The unlock message uses its OK button, which is how LeagueMapTests steps through the
        // unlock messages with OnOkClicked; its three animations, the league and fight unlock
        // animations and the crown call to action are all created active.
        UnlockMessage = Scene.Create<LeagueUnlockMsgController>("UnlockMsg", Map);
        UnlockMessage.m_useOkBtn = true;
        foreach (string l_anim in new[] { "m_anim", "m_labelANim", "m_reverseAnim" })
        {
            Scene.Set(UnlockMessage, l_anim, Scene.Activate(Scene.Create<AnimationsCustom>(l_anim, UnlockMessage)));
        }
        Scene.Set(l_unlock, "m_leagueUnlockMsg", Scene.Activate(UnlockMessage));
        Scene.Set(l_unlock, "m_leagueUnlockAnim", Scene.Activate(Scene.Create<AnimationsCustom>("LeagueAnim", l_unlock)));
        Scene.Set(l_unlock, "m_fightUnlockAnim", Scene.Activate(Scene.Create<AnimationsCustom>("FightAnim", l_unlock)));
        Scene.Set(l_unlock, "m_crownCTA", Scene.Activate(Scene.Create<CallToAction>("Crown", l_unlock)));
        // The unlock controller and the map point at each other; the map's m_leagueUnlockAnim is
        // what Crown in LeagueMapTests reads.
        l_unlock.m_leagueScreen = Map;
        Scene.Set(Map, "m_leagueUnlockAnim", Scene.Activate(l_unlock));

        Prefight = Menu.Screen<PreFightStateController>(eMenuStates.PRE_FIGHT);
        // The opponent gets the player controller as its 3D controller, its own sound controller,
        // and one character entry holding two empty clips and one placement.
        Player3DController l_player = Scene.Activate(Scene.Create<Player3DController>("Player3D", Prefight));
        Scene.Set(Prefight, "m_playerController", l_player);
        Opponent3DController l_opponent = Scene.Create<Opponent3DController>("Opponent3D", Prefight);
        Scene.Set(l_opponent, "m_opponent3dController", l_player);
        Scene.Set(l_opponent, "m_audioController", Scene.Create<AudioPlaylistController>("OppSounds", l_opponent));
        Scene.Set(l_opponent, "m_playerInfo", new[] { new UI3DCharInfo { m_charClips = new[] { new AnimationClip(), new AnimationClip() }, m_charPosOrientation = new[] { new Player3DController.CharPlacement() } } });
        Scene.Set(Prefight, "m_opponentController", Scene.Activate(l_opponent));
        Scene.Set(Prefight, "m_opponentRoot", l_opponent.gameObject);

        Screen = Scene.Create<PrefightScreenController>("Screen", Prefight);
        // Before it is activated, the pre-fight screen gets its energy root, six upgrade bars for
        // player and opponent, the boost handler, tweens on both arrows and colliders on its four
        // buttons.
        Scene.Set(Screen, "m_energyPlRoot", Scene.Create<PrefightBattleUsestructure>("Energy", Screen));
        foreach (string l_bar in new[] { "m_healthPlRoot", "m_powerPlRoot", "m_specialPlRoot", "m_healthOppRoot", "m_powerOppRoot", "m_specialOppRoot" })
        {
            Scene.Set(Screen, l_bar, Scene.Create<UpgradeBarStructure>(l_bar, Screen));
        }
        Scene.Set(Screen, "m_boostHandler", Scene.Create<PreFightBoostHandler>("Boosts", Screen));
        foreach (string l_arrow in new[] { "m_greenArrow", "m_redArrow" })
        {
            Scene.Get<GameObject>(Screen, l_arrow).AddComponent<TweenPosition>();
        }
        foreach (string l_button in new[] { "m_btnStore", "m_btnFight", "m_playerArmorBtn", "m_playerWeaponBtn" })
        {
            Scene.Get<UIButton>(Screen, l_button).gameObject.AddComponent<BoxCollider>();
        }
        Scene.Set(Prefight, "m_screenController", Scene.Activate(Screen));

        // The screen's enter transition, which ends in the screen's OnTransitionDone.
        UIPlayTween l_transition = Scene.Activate(Scene.Create<UIPlayTween>("Transition", Menu.Menu));
        l_transition.tweenTarget = l_transition.gameObject;
        l_transition.gameObject.AddComponent<TweenAlpha>().duration = 0.5f;
        EventDelegate.Add(l_transition.onFinished, Screen.OnTransitionDone);
        Scene.Set(Prefight, "m_transitionTween", l_transition);

        // The fight selection popup is a prefab with four active challenge bars and an active call
        // to action; its play button gets a collider.
        FightSelectionPopup l_selection = Menu.Popup<FightSelectionPopup>(StringIdentifier.POPUP_FIGHT_SELECTION);
        ChallengeBarHandler[] l_bars = new ChallengeBarHandler[4];
        for (int i = 0; i < l_bars.Length; i++)
        {
            l_bars[i] = Scene.Activate(Scene.Create<ChallengeBarHandler>("Bar" + i, l_selection));
        }
        Scene.Set(l_selection, "m_challengeBarHandler", l_bars);
        Scene.Set(l_selection, "m_cta", Scene.Activate(Scene.Create<CallToAction>("CTA", l_selection)));
        l_selection.m_playBtn.gameObject.AddComponent<BoxCollider>();
    }

    /// <summary>Opens the menu on the league map.</summary>
    public LeagueScene Open()
    {
        Menu.Open(eMenuStates.LEAGUE_SELECTION);
        return this;
    }

    /// <summary>Opens the menu on the pre-fight screen for a_fight, as a tap on its icon and Play do, and lets the transition end.</summary>
    public LeagueScene OpenPrefight(FightModeBase a_fight)
    {
        // Follows the menu's order: the league is made current, then the fight in it, then
        // OnFightSelected runs and the fight's secondary objectives are set up, and only then is
        // the pre-fight state opened. Both casts throw when the fight's parent or the mode manager
        // is of another type.
        LeagueMode l_league = (LeagueMode)a_fight.ParentMode;
        ((LeagueManager)GameManager.Instance.CurrentGameModeManager).SetCurrentLeague(l_league);
        l_league.SetCurrentFight(a_fight);
        l_league.OnFightSelected();
        GameManager.Instance.InitializeSecondaryObjectivesForFight();
        Menu.Open(eMenuStates.PRE_FIGHT);
        GameBoot.Step(20);
        return this;
    }

    /// <summary>The fight icons of a league, in the order of its fights.</summary>
    public FightInfo[] FightIcons(int a_league)
    {
        // Indexes the handlers set in the constructor; a league index outside ModeList throws.
        return Scene.Get<UILeagueHandler[]>(Map, "m_leagues")[a_league].FightsInLeague;
    }

    /// <summary>The open popup on top, as its class.</summary>
    public T Top<T>() where T : PopUp
    {
        return Menu.Popups.CurrentPopup as T;
    }

    /// <summary>Unlocks league 1's fights up to a_fight (0-based), the ones before it won.</summary>
    public static FightModeBase OpenFight(int a_league, int a_fight)
    {
        // Takes the league at index a_league, marks it unlocked and no longer unlockable, and
        // saves that. Fights 0 to a_fight are unlocked and saved, and each one before a_fight is
        // first recorded as won. For example, OpenFight(0, 4) wins the first four sewer fights and
        // returns the fifth, unlocked but not won.
        LeagueMode l_league = (LeagueMode)GameManager.Instance.CurrentGameModeManager.ModeList[a_league];
        l_league.IsLocked = false;
        l_league.CanBeUnLocked = false;
        l_league.SaveStatus();
        for (int i = 0; i <= a_fight; i++)
        {
            FightModeBase l_fight = l_league.AllFights[i];
            l_fight.IsLocked = false;
            if (i < a_fight)
            {
                l_fight.ManageFightWinStats();
            }
            l_fight.SaveFightStats();
        }
        return l_league.AllFights[a_fight];
    }

    private static FightInfo[] Icons(int a_count, FightTypeIconController a_typeIcons)
    {
        // A count of zero gives an empty array; each icon is created, given the shared type icon
        // controller and then activated.
        FightInfo[] l_icons = new FightInfo[a_count];
        for (int i = 0; i < a_count; i++)
        {
            l_icons[i] = Scene.Create<FightInfo>("Fight" + i);
            Scene.Set(l_icons[i], "m_typeIcons", a_typeIcons);
            l_icons[i].gameObject.SetActive(true);
        }
        return l_icons;
    }
}
