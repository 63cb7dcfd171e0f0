using System.Collections.Generic;
using Custom.UFE;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The tutorials' widgets as their scenes hold them: animation sets, character messages, hint panels.</summary>
public static class FtueWidgets
{
    /// <summary>An animation set, a slot per entry; a slot given an object tweens (shows) it when a phase plays it.</summary>
    public static PlayAnimationSet Animations(Component a_parent, params GameObject[] a_tweened)
    {
        PlayAnimationSet l_set = Scene.Activate(Scene.Create<PlayAnimationSet>("Animations", a_parent));
        TweenAnimation[] l_slots = new TweenAnimation[a_tweened.Length];
        for (int i = 0; i < l_slots.Length; i++)
        {
            l_slots[i] = new TweenAnimation();
            if (a_tweened[i] != null)
            {
                l_slots[i].m_tweener.Add(a_tweened[i].AddComponent<TweenPosition>());
                l_slots[i].m_startTime = -1f;
            }
        }
        Scene.Set(l_set, "m_Animation", l_slots);
        return l_set;
    }

    /// <summary>A character's message, hidden; its slots 3 and 4 show the buttons given.</summary>
    public static FTUEMessage Message(Component a_parent, GameObject a_button3 = null, GameObject a_button4 = null)
    {
        FTUEMessage l_message = Scene.Create<FTUEMessage>("Message", a_parent);
        Scene.Set(l_message, "m_Animation", Animations(l_message, null, null, null, a_button3, a_button4));
        return l_message;
    }

    /// <summary>A hint panel, hidden.</summary>
    public static MessageWith2Label Label(Component a_parent)
    {
        MessageWith2Label l_label = Scene.Create<MessageWith2Label>("Hint", a_parent);
        Scene.Set(l_label, "m_Animation", Animations(l_label, new GameObject[5]));
        return l_label;
    }

    /// <summary>A phase under its manager, hidden.</summary>
    public static T Phase<T>(Component a_manager, string a_managerField) where T : FtuePhaseBase
    {
        T l_phase = Scene.Create<T>(typeof(T).Name, a_manager);
        if (a_managerField != null)
        {
            Scene.Set(l_phase, a_managerField, a_manager);
        }
        return l_phase;
    }
}

/// <summary>The fight tutorial and the rip-off tutorial, from the fight's HUD scene.</summary>
public class TutorialFightTests
{
    /// <summary>
    /// The fight tutorial as the HUD scene holds it: its manager, inactive until the fight shows it, with the
    /// character's popup, the countdown, a swipe lesson, the block lesson, the well done message over the pause screen
    /// and the specials lesson; the skip
    /// manager with its countdown.
    /// </summary>
    class FightTutorial
    {
        public readonly InGameFtueManager Manager;
        public readonly InGameFtueSkip Skip;
        public readonly LucreziPhase Popup;
        public readonly BasicAttack Swipes;
        public readonly BasicAttack Block;
        public readonly SpecialAttackFtue Specials;
        public readonly GameObject Ok;
        public readonly GameObject WellDoneOk;
        public readonly GameObject Cancel;

        public FightTutorial(InGameFightUIManager a_ui)
        {
            Manager = Scene.Create<InGameFtueManager>("InGameFtue", a_ui);
            Scene.Set(Manager, "m_Animation", FtueWidgets.Animations(Manager));
            Skip = Scene.Create<InGameFtueSkip>("SkipFtue", a_ui);
            Scene.Set(Skip, "m_phaseList", new List<FtuePhaseBase> { FtueWidgets.Phase<FightCountDown>(Skip, "m_inGameSkipFtue") });
            Scene.Set(Manager, "m_SkipFtue", Skip);

            Popup = FtueWidgets.Phase<LucreziPhase>(Manager, "m_inGameFtue");
            Ok = Scene.Get<GameObject>(Popup, "m_OkButton");
            Cancel = Scene.Get<GameObject>(Popup, "m_cancelButton");
            Scene.Set(Popup, "m_displayMessage", FtueWidgets.Message(Popup, Ok, Cancel));
            Swipes = Lesson(SWIP_ARROW_DIRCTION.LEFT);
            Block = Lesson(SWIP_ARROW_DIRCTION.TAP_2FINGER);
            ExcellentFtueMessage l_wellDone = FtueWidgets.Phase<ExcellentFtueMessage>(Manager, "m_inGameFtue");
            WellDoneOk = Scene.Get<GameObject>(l_wellDone, "m_OkButton");
            WellDoneOk.SetActive(false);
            InGamePauseScreen l_pause = Scene.Create<InGamePauseScreen>("Pause", a_ui.HUDController);
            Scene.Set(l_pause, "m_resumeCallToAction", Scene.Create<CallToAction>("Resume", l_pause));
            Scene.Set(a_ui.HUDController, "m_pauseScreen", l_pause);
            Scene.Set(l_wellDone, "m_hudController", a_ui.HUDController);
            Scene.Set(l_wellDone, "m_displayMessage", FtueWidgets.Message(l_wellDone, WellDoneOk));
            Scene.Set(l_wellDone, "m_ftueMessage", "KEY_FTUE_POPUP_TEXT3");
            Specials = FtueWidgets.Phase<SpecialAttackFtue>(Manager, "m_inGameFtue");
            Scene.Set(Specials, "m_spMessage", FtueWidgets.Label(Specials));
            Scene.Set(Manager, "m_phaseList", new List<FtuePhaseBase> { Popup, FtueWidgets.Phase<FightCountDown>(Manager, "m_inGameFtue"), Swipes, Block, l_wellDone, Specials });
            Scene.Set(a_ui, "m_inGameFtue", Manager);
        }

        /// <summary>A gesture's lesson: hint, messages, attacks panel (slots 2-6 praise, 7 hides, 8 shows).</summary>
        BasicAttack Lesson(SWIP_ARROW_DIRCTION a_gesture)
        {
            BasicAttack l_lesson = FtueWidgets.Phase<BasicAttack>(Manager, "m_inGameFtue");
            Scene.Set(l_lesson, "_dirction", a_gesture);
            Scene.Set(l_lesson, "m_attacklistDisableIndex", 7);
            Scene.Set(l_lesson, "m_messageEnableIndex", 8);
            Scene.Set(l_lesson, "m_messageWithLabel", new[] { FtueWidgets.Label(l_lesson), FtueWidgets.Label(l_lesson) });
            MessageTexture l_attacks = Scene.Create<MessageTexture>("Attacks", l_lesson);
            Scene.Set(l_attacks, "m_Animation", FtueWidgets.Animations(l_attacks, new GameObject[9]));
            // No sprites to switch on the panel.
            Scene.Set(l_attacks, "m_spriteChange", null);
            Scene.Set(l_lesson, "m_messageWithTexture", l_attacks);
            if (a_gesture == SWIP_ARROW_DIRCTION.TAP_2FINGER)
            {
                FtueTap l_tap = Scene.Activate(Scene.Create<FtueTap>("Tap", l_lesson));
                Scene.Set(l_tap, "m_Animation", FtueWidgets.Animations(l_tap, new GameObject[3]));
                Scene.Set(l_lesson, "m_ftueTap", l_tap);
            }
            else
            {
                SwipArrow l_arrow = Scene.Activate(Scene.Create<SwipArrow>("Arrow", l_lesson));
                Scene.Set(l_arrow, "m_Animation", FtueWidgets.Animations(l_arrow, new GameObject[3]));
                Scene.Set(l_lesson, "m_swipArrow", l_arrow);
            }
            return l_lesson;
        }

        /// <summary>The phase shown now.</summary>
        public FtuePhaseBase Shown
        {
            get { return Scene.Get<List<FtuePhaseBase>>(Manager, "m_phaseList").Find(p => p.gameObject.activeSelf); }
        }
    }

    static FightScene TutorialFight(out FightTutorial a_tutorial)
    {
        FightTutorial l_tutorial = null;
        FightScene l_scene = new FightScene(a_ui => l_tutorial = new FightTutorial(a_ui));
        a_tutorial = l_tutorial;
        Assert.Same(l_tutorial.Manager, l_scene.Level.CurrentFTUEMgr);
        // After the intros the character's popup shows: Okay, then teach me or I got this.
        FTUEMessage l_message = Scene.Get<FTUEMessage>(l_tutorial.Popup, "m_displayMessage");
        Assert.True(l_scene.StepUntil(() => l_message.gameObject.activeSelf && l_tutorial.Ok.activeSelf));
        Assert.Equal(eInGameStates.FTUE_LUCREZIA_POPUP, l_scene.State);
        Assert.Same(l_tutorial.Popup, l_tutorial.Shown);
        NGUIStandIn.Click(l_tutorial.Ok);
        Assert.True(l_scene.StepUntil(() => l_tutorial.Cancel.activeSelf, 100));
        Assert.Equal("Tap the screen to throw a punch.", Scene.Get<UILabel>(l_message, "m_message").text);
        return l_scene;
    }

    [Fact]
    public void FightTutorialTeachesItsLessonsInOrderAndItsWinMovesTheStageOn()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameBoot.RemoteVariable("ftueLightAttCount", "2");
        GameManager l_game = GameManager.Instance;
        FightTutorial l_tutorial;
        FightScene l_scene = TutorialFight(out l_tutorial);

        // Teach me: the countdown, then the swipe lesson.
        NGUIStandIn.Click(l_tutorial.Ok);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.COUNTDOWN321, 30));
        Assert.True(l_scene.StepUntil(() => l_tutorial.Shown == l_tutorial.Swipes, 200));
        Assert.Equal(eInGameStates.FIGHT, l_scene.State);
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        SwipArrow l_arrow = Scene.Get<SwipArrow>(l_tutorial.Swipes, "m_swipArrow");
        Assert.True(l_scene.StepUntil(() => l_arrow.IsFinish, 200));
        // Two different light attacks, as the remote setting asks; the same attack again counts once.
        l_scene.Player.OnTap();
        GameBoot.Step(25);
        l_scene.Player.OnTap();
        GameBoot.Step(25);
        Assert.Same(l_tutorial.Swipes, l_tutorial.Shown);
        l_scene.Swipe(eSwipeDirection.LEFT, 25);
        Assert.True(l_scene.StepUntil(() => l_tutorial.Shown == l_tutorial.Block, 60));

        // The block lesson: two fingers held, the opponent strikes the block.
        FtueTap l_tap = Scene.Get<FtueTap>(l_tutorial.Block, "m_ftueTap");
        Assert.True(l_scene.StepUntil(() => l_tap.IsFinish, 200));
        l_scene.Player.OnTwoFingerHold(true);
        // Well done, over the paused fight; the pause screen's resume goes on to the specials.
        Assert.True(l_scene.StepUntil(() => l_tutorial.WellDoneOk.activeSelf, 200));
        l_scene.Player.OnTwoFingerHold(false);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(l_scene.Hud.PauseScreen.gameObject.activeSelf);
        NGUIStandIn.Click(l_tutorial.WellDoneOk);
        Assert.True(l_scene.StepUntil(() => l_tutorial.Shown == l_tutorial.Specials, 5));
        l_scene.Hud.PauseScreen.OnResumeClicked();

        // Specials: a knock-out wins only once the gauge has held special 3.
        Assert.False(l_scene.Level.CurrentFTUEMgr.ISSpAttackFTUE_SPFill());
        while (!l_tutorial.Specials.IsSpFilled)
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        Assert.True(Scene.Get<MessageWith2Label>(l_tutorial.Specials, "m_spMessage").gameObject.activeSelf);
        for (int i = 0; i < 200 && l_scene.State != eInGameStates.PLAYER1_WIN_FIGHT; i++)
        {
            l_scene.Player.OnSpecialPressed(3);
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        Assert.Equal(eInGameStates.PLAYER1_WIN_FIGHT, l_scene.State);
        int l_loads = EngineLoop.LoadedScenes.Count;
        Assert.True(l_scene.StepUntil(() => EngineLoop.LoadedScenes.LastIndexOf("MenuScene") >= l_loads));
        Assert.Equal(eFtuePhases.FTUE_RESULT, l_game.MyFtueManager.CurrentStage);

        // The next launch asks for the menu, on the lab.
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.Contains("MenuScene", EngineLoop.LoadedScenes);
        Assert.DoesNotContain("FightScene", EngineLoop.LoadedScenes);
        Assert.Equal(eMenuStates.LAB, GameManager.Instance.MenuConfigObj.StartStateForMenu);
    }

    [Fact]
    public void SkippedTutorialFightIsFoughtWithoutLessons()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager l_game = GameManager.Instance;
        FightTutorial l_tutorial;
        FightScene l_scene = TutorialFight(out l_tutorial);

        // I got this: the skip manager takes over, counts down and the fight goes on as a normal one.
        NGUIStandIn.Click(l_tutorial.Cancel);
        Assert.False(l_tutorial.Manager.gameObject.activeSelf);
        Assert.Same(l_tutorial.Skip, l_scene.Level.CurrentFTUEMgr);
        Assert.False(l_game.ISInGameFTUE);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT, 200));
        Assert.True(l_scene.P2.HealthMgr.ShouldCalculate);
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        while (l_scene.State == eInGameStates.FIGHT)
        {
            l_scene.Swipe(eSwipeDirection.LEFT);
        }
        Assert.Equal(eInGameStates.PLAYER1_WIN_FIGHT, l_scene.State);
        Assert.True(l_scene.StepUntil(() => l_game.MyFtueManager.CurrentStage == eFtuePhases.FTUE_RESULT));
        Assert.False(l_game.MyFtueManager.FtuePrefData.SetGetIngameFtue);
    }

    /// <summary>The rip-off tutorial as the HUD scene holds it: its manager, inactive, with the rip-off phase.</summary>
    static RipPopFtueManager RipOffTutorial(InGameFightUIManager a_ui)
    {
        RipPopFtueManager l_manager = Scene.Create<RipPopFtueManager>("RipOffFtue", a_ui);
        Scene.Set(l_manager, "m_phaseList", new List<FtuePhaseBase> { FtueWidgets.Phase<RipPopPhase2>(l_manager, null) });
        Scene.Set(a_ui, "m_ripOffFtue", l_manager);
        return l_manager;
    }

    [Fact]
    public void RipOffTutorialShowsTheFirstRipOffOnly()
    {
        GameManager l_game = FightScene.Boot("stalker_1");
        FightModeBase l_fight = l_game.CurrentGameModeManager.ModeList[0].AllFights[1];
        FightScene.Choose(l_fight);
        RipPopFtueManager l_ripOff = null;
        FightScene l_scene = new FightScene(a_ui => l_ripOff = RipOffTutorial(a_ui));
        Assert.Same(l_ripOff, l_scene.Level.CurrentFTUEMgr);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.COUNTDOWN321));
        l_scene.Level.AIBrain.ChangeBrainState(Brain.eBrainState.DORMANT);
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.FIGHT));
        while (l_scene.State == eInGameStates.FIGHT)
        {
            l_scene.Swipe(eSwipeDirection.RIGHT);
        }

        // The knock-out shows the tutorial, whose phase starts the rip-off; the rip ends it for good.
        Assert.Equal(eInGameStates.PLAYER1_RIP_OFF_QTE, l_scene.State);
        Assert.True(l_ripOff.gameObject.activeSelf);
        l_scene.FollowRipOffHints();
        Assert.True(l_scene.StepUntil(() => l_scene.State == eInGameStates.PLAYER1_WIN_FIGHT, 200));
        Assert.False(l_game.ISRipOffFTUE);
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.False(GameManager.Instance.ISRipOffFTUE);
        FightScene.SelectZombie("stalker_1");
        FightScene.Choose(GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1]);
        l_scene = new FightScene(a_ui => RipOffTutorial(a_ui));
        Assert.Null(l_scene.Level.CurrentFTUEMgr);
    }
}
