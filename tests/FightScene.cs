using System;
using Custom.UFE;
using SecureData;
using UnityEngine;

/// <summary>
/// The fight as its scenes hold it. The fight scene: "(Level Controller)" with the level controller,
/// the auto movement, the in-game audio, the voice-overs and the player's controls (off until the
/// fight starts); the fighters' objects "Player1" and
/// "Player2" with their health and gauge managers; both input controllers, the challenge notification
/// and the effects pool. Then the HUD scene (InGameFightUIManager with the HUD) and the arena
/// (FightArenaManager with its camera and lighting), each started in the frame after the one asking for
/// it, as additive loads do.
/// </summary>
public class FightScene
{
    public readonly LevelController Level;
    public readonly RalletecInputControllerPlayer1 Player;
    public readonly IngameHUDController Hud;
    public readonly UISprite QTEArrow;

    /// <summary>A game past its tutorials, on the menu, with the player's zombie of a_zombie.</summary>
    public static GameManager Boot(string a_zombie)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        GameBoot.Quit();
        GameBoot.Launch(3);
        SelectZombie(a_zombie);
        return GameManager.Instance;
    }

    /// <summary>The scenes of a_fight, run to the fight's start with the AI asleep.</summary>
    public static FightScene Start(FightModeBase a_fight)
    {
        Choose(a_fight);
        FightScene l_scene = new FightScene();
        Xunit.Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.COUNTDOWN321));
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        Xunit.Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT));
        return l_scene;
    }

    /// <summary>Opens the pre-fight screen of a_fight and taps its Fight, which asks for the fight scene.</summary>
    public static void Choose(FightModeBase a_fight)
    {
        LeagueScene l_menu = new LeagueScene().OpenPrefight(a_fight);
        int l_loads = EngineLoop.LoadedScenes.Count;
        l_menu.Screen.OnFightClicked();
        GameBoot.Step(2);
        Xunit.Assert.Contains("FightScene", EngineLoop.LoadedScenes.GetRange(l_loads, EngineLoop.LoadedScenes.Count - l_loads));
    }

    /// <summary>Gives the player the zombie of this key and selects it.</summary>
    public static void SelectZombie(string a_key)
    {
        ZombieConfigManager l_configs = GameManager.Instance.PlayerProfile.ZombieConfigMgr;
        l_configs.GetZombieConfigByKey(a_key).MyZombie.PurchaseZombie();
        l_configs.SelectedZombieConfig = l_configs.GetZombieConfigByKey(a_key);
    }

    /// <summary>Builds the scenes of the current fight and runs them until the engine has put both fighters in;
    /// a_hudScene adds what else the HUD scene holds (the tutorials) before it starts.</summary>
    public FightScene(Action<InGameFightUIManager> a_hudScene = null)
    {
        Level = Scene.Create<LevelController>("(Level Controller)");
        Level.m_goControls.SetActive(false);
        Level.gameObject.AddComponent<AutoMovementPlayerNew>();
        Level.gameObject.AddComponent<AudioControllerInGame>();
        Scene.Set(Level, "m_voiceOverHandler", Scene.Activate(Scene.Create<VoiceOverHandler>("VoiceOver", Level)));
        Fighter("Player1", false);
        Fighter("Player2", true);
        Player = new GameObject("RalletecInputControllerPlayer1").AddComponent<RalletecInputControllerPlayer1>();
        new GameObject("RalletecInputControllerPlayer2").AddComponent<RalletecInputControllerPlayer2>();
        SecondaryObjectiveNotification l_notification = Scene.Create<SecondaryObjectiveNotification>("ChallengeCompletionNotification");
        PlayAnimationSet l_animations = Scene.Activate(Scene.Create<PlayAnimationSet>("Animations", l_notification));
        Scene.Set(l_animations, "m_Animation", new[] { Tween("SlideDown", l_notification), Tween("Stamp", l_notification) });
        Scene.Set(l_notification, "m_AnimComponent", l_animations);
        Scene.Activate(l_notification);
        new GameObject("Pool").AddComponent<PoolManager>();
        Scene.Activate(Level);
        GameBoot.Step(1);

        InGameFightUIManager l_ui = Scene.Create<InGameFightUIManager>("InGameUI");
        Hud = Scene.Create<IngameHUDController>("HUD", l_ui);
        Scene.Set(l_ui, "m_hudController", Scene.Activate(Hud));
        Scene.Set(Hud, "m_inGameTextHandler", Scene.Activate(Scene.Create<InGameTextHandler>("Texts", Hud)));
        Scene.Set(Hud, "m_playerHud", Bars(Scene.Create<PlayerHUDManager>("PlayerHud", Hud)));
        Scene.Set(Hud, "m_opponentHud", Bars(Scene.Create<OpponentHUDManager>("OpponentHud", Hud)));
        Scene.Set(Hud, "m_sunShine", Scene.Activate(Scene.Create<InGameSunShineMeter>("SunShine", Hud)));
        QTEArrow = Scene.Get<UISprite>(Scene.Activate(Scene.Create<QTE_ShowNextInput>("QTENextInput", Hud)), "m_arrow");
        if (a_hudScene != null)
        {
            a_hudScene(l_ui);
        }
        Scene.Activate(l_ui);
        GameBoot.Step(1);

        FightArenaManager l_arena = Scene.Create<FightArenaManager>("Arena");
        l_arena.m_myCamera.name = "Main Camera";
        LightSettingLoader l_lights = Scene.Create<LightSettingLoader>("Lights", l_arena);
        l_lights.lightingDataList.Add(new LightSettingLoader.LightingData { m_prefabs = new[] { new GameObject("Light") } });
        l_arena.m_lightSettingLoader = Scene.Activate(l_lights);
        Scene.Activate(l_arena);
        GameBoot.Step(2);
    }

    public CharacterController P1 { get { return Level.P1Controller; } }
    public CharacterController P2 { get { return Level.P2Controller; } }
    public eInGameStates State { get { return Level.CurrentInGameFightMode.CurrentStateId; } }

    /// <summary>Steps frames until a_done holds (at most a_maxFrames), then says whether it holds.</summary>
    public bool StepUntil(Func<bool> a_done, int a_maxFrames = 6000)
    {
        for (int i = 0; i < a_maxFrames && !a_done(); i++)
        {
            GameBoot.Step(1);
        }
        return a_done();
    }

    /// <summary>Swipes and lets the move play out.</summary>
    public void Swipe(eSwipeDirection a_direction, int a_frames = 14)
    {
        Player.OnSwipe(a_direction);
        GameBoot.Step(a_frames);
    }

    /// <summary>Does the gestures the finisher's hint shows, one after another, until it is over.</summary>
    public void FollowRipOffHints()
    {
        while (StepUntil(() => QTEArrow.gameObject.activeSelf || State != eInGameStates.PLAYER1_RIP_OFF_QTE, 200) && QTEArrow.gameObject.activeSelf)
        {
            ButtonPress l_shown = (ButtonPress)Enum.Parse(typeof(ButtonPress), QTEArrow.spriteName.Substring("qte_".Length));
            Player.OnSwipe((eSwipeDirection)(l_shown - ButtonPress.Button2_LeftSwipe));
        }
    }

    static TweenAnimation Tween(string a_name, Component a_parent)
    {
        TweenAnimation l_animation = new TweenAnimation();
        GameObject l_tween = new GameObject(a_name);
        l_tween.transform.parent = a_parent.transform;
        l_animation.m_tweener.Add(l_tween.AddComponent<TweenPosition>());
        return l_animation;
    }

    static T Bars<T>(T a_hud) where T : IngameHUD
    {
        Scene.Set(a_hud, "m_spBars", new[] { new GameObject("SP1").AddComponent<UIProgressBar>(), new GameObject("SP2").AddComponent<UIProgressBar>(), new GameObject("SP3").AddComponent<UIProgressBar>() });
        return Scene.Activate(a_hud);
    }

    static void Fighter(string a_name, bool a_isOpponent)
    {
        GameObject l_fighter = new GameObject(a_name);
        l_fighter.AddComponent<HealthManager>().m_onScreenDebug = l_fighter.AddComponent<HealthDebug>();
        Scene.Set(l_fighter.AddComponent<GaugeManager>(), "m_isOpponent", a_isOpponent);
    }
}
