/*
 * Turns fighter animation events into progress for the in-game tutorial's phase list, which it
 * inherits from FtueManagerBase along with the current phase index. Start freezes both fighters'
 * health, lets only the player's gauge fill, hides the boost and sunshine objects and activates
 * the current phase. MyAnimationStarted and MyActionMoveCompleted map each move to a swipe
 * direction, a button index and a canonical animation. They pass these to the current phase when
 * it is a BasicAttack, or notify a SpecialAttackFtue around the sp3 move. OnCurrentPhaseEnd moves
 * on to the next phase, and OnFtueSkip hands control to an InGameFtueSkip manager.
 */
using UnityEngine;
using I2.Loc;

public class InGameFtueManager : FtueManagerBase
{
    [SerializeField]
    private InGameFtueSkip m_SkipFtue;
    [SerializeField]
    private GameObject m_PlayerBoost;
    [SerializeField]
    private GameObject m_EnemyBoost;
    [SerializeField]
    private GameObject m_sunshineObj;
    [SerializeField]
    private PlayAnimationSet m_Animation;
    /// <summary>
    /// Assigned from outside through LvlController. Start, PlayerHud, OnFtueSkip and the blocking
    /// branch of MyAnimationStarted all dereference it, so it must be set before Start runs.
    /// </summary>
    LevelController m_LvlController;
    public LevelController LvlController {
        set { m_LvlController = value; }
        get { return m_LvlController; }
    }
    /// <summary>
    /// Walks level controller, UI manager and HUD controller on every read rather than caching, so
    /// it follows whichever HUD is current and throws if any link is null.
    /// </summary>
    public PlayerHUDManager PlayerHud {
        get { 
            return m_LvlController.UIManager.HUDController.PlayerHud;
        }
    }
    public PlayAnimationSet GetAnimation
    {
        get { return m_Animation; }
    }

   
    /// <summary>
    /// Puts the fight into tutorial mode before the first phase is activated: health is frozen for
    /// both fighters and the pause-popup flag is cleared, which InGameFtueSkip.OnFtueSkip sets back
    /// to true.
    /// </summary>
    protected override void Start()
    {
        SecureData.GameManager.Instance.ISFTUESPausePop = false;
        m_LvlController.P1Controller.HealthMgr.ShouldCalculate = false;
        m_LvlController.P2Controller.HealthMgr.ShouldCalculate = false;

        // Gauge calculation stays on for the player only; InGameFtueSkip.OnFtueSkip later turns it
        // on for both.
        m_LvlController.P1Controller.GaugeMgr.ShouldCalculate = true;
        m_LvlController.P2Controller.GaugeMgr.ShouldCalculate = false;
        onDisableInputControl();
        OnReset();
        // Only a stage of zero or below is moved to FTUE_INGAME; any positive stage is kept as it
        // is.
        if (SecureData.GameManager.Instance.MyFtueManager.CurrentStage <= 0)
        {
            SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_INGAME;
        }
        // The animation set is reset before SetPhaseToCurrent so the phase being activated starts
        // from its reset animation state.
        m_Animation.OnReset();
        SetPhaseToCurrent();
    }

    public void Init()
    {
    }
    protected override void Update()
    {

    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    public override void NextPhase()
    {
        base.NextPhase();
    }
    /// <summary>
    /// Called when a phase finishes; NextPhase runs before SetPhaseToCurrent so that activation
    /// works on whatever phase NextPhase leaves current.
    /// </summary>
    public override void OnCurrentPhaseEnd()
    {
        NextPhase();
        SetPhaseToCurrent();
    }
    public override void SetPhaseToCurrent()
    {
        base.SetPhaseToCurrent();
    }
    public override void OnReset()
    {
        m_sunshineObj.SetActive(false);
        m_PlayerBoost.SetActive(false);
        m_EnemyBoost.SetActive(false);
        base.OnReset();
    }
    public void EnabledSp(int index)
    {
    }
    /// <summary>
    /// Replaces this manager with m_SkipFtue mid-fight. Deactivating this object does not stop the
    /// method, which runs to the end. Clearing ISInGameFTUE makes both animation handlers here
    /// return early from now on.
    /// </summary>
    public void OnFtueSkip()
    {
        this.gameObject.SetActive(false);
        SecureData.GameManager.Instance.ISInGameFTUE = false;
        SecureData.GameManager.Instance.ISInGameFTUESkip = true;
        // The level controller and animation set are handed over before the skip object is
        // activated and its OnFtueSkip called, because that method uses LvlController at once and
        // its Start resets m_Animation.
        m_SkipFtue.LvlController = LvlController;
        m_LvlController.CurrentFTUEMgr = m_SkipFtue;
        m_SkipFtue.GetAnimation = m_Animation;
        m_SkipFtue.gameObject.SetActive(true);
        m_SkipFtue.OnFtueSkip();
    
    }

   
    public void onDisableInputControl()
    {
    }
    /// <summary>
    /// Called as a move begins. Each move is reduced to the input that produced it: a swipe
    /// direction, a button index and a canonical animation with any weapon variant folded into the
    /// plain one. For example basicAttack_3_weapon gives LEFT, button 4 and basicAttack_3. The
    /// result goes to the current phase only if it is a BasicAttack.
    /// </summary>
    public override void MyAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
    {
        // Nothing happens once the tutorial flag is off, which includes every call after
        // OnFtueSkip.
        if (SecureData.GameManager.Instance.ISInGameFTUE == false)
        {
            return;
        }
        // Defaults for moves not in the switch are no direction, button 0 and standUp, and they
        // are still passed to a BasicAttack phase below.
        int ButtonIndex = 0;
        SWIP_ARROW_DIRCTION Direction = SWIP_ARROW_DIRCTION.NONE;
        Custom.UFE.eAnimationMovesState _animation = Custom.UFE.eAnimationMovesState.standUp;
        switch (_AnimState)
        {
            // While the player is in any blocking pose the AI is ordered to make a basic attack,
            // and all three poses report as blockingHighPose with no direction.
            case Custom.UFE.eAnimationMovesState.blockingCrouchingPose:
            case Custom.UFE.eAnimationMovesState.blockingHighPose:
            case Custom.UFE.eAnimationMovesState.blockingAirPose:
                LvlController.AIBrain.DoAction(AIOutputHandler.eAIMoveState.BASIC_ATTACK);
                _animation = Custom.UFE.eAnimationMovesState.blockingHighPose;
                break;
            // Any blocked hit counts as a two-finger tap and is reported as blockingHighHit.
            case Custom.UFE.eAnimationMovesState.blockingCrouchingHit:
            case Custom.UFE.eAnimationMovesState.blockingHighHit:
            case Custom.UFE.eAnimationMovesState.blockingLowHit:
            case Custom.UFE.eAnimationMovesState.blockingAirHit:
                Direction = SWIP_ARROW_DIRCTION.TAP_2FINGER;
                _animation = Custom.UFE.eAnimationMovesState.blockingHighHit;
                break;

            // Basic attacks are all LEFT swipes. The button index is the attack number plus one
            // for attacks 1 to 4, so basicAttack_2 gives 3, and basicAttack_6 gives 6.
            case Custom.UFE.eAnimationMovesState.basicAttack_1:
            case Custom.UFE.eAnimationMovesState.basicAttack_1_weapon:
                ButtonIndex = 2;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_1;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_2:
            case Custom.UFE.eAnimationMovesState.basicAttack_2_weapon:
                ButtonIndex = 3;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_2;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_3:
            case Custom.UFE.eAnimationMovesState.basicAttack_3_weapon:
                ButtonIndex = 4;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_3;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_4:
            case Custom.UFE.eAnimationMovesState.basicAttack_4_weapon:
                ButtonIndex = 5;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_4;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_6:
            case Custom.UFE.eAnimationMovesState.basicAttack_6_weapon:
                ButtonIndex = 6;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_6;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                break;

            // Combo attacks 1 to 4 and 9 are DOWN_DOWN swipes with the same index pattern as the
            // basic attacks: comboAttack_3 gives 4 and comboAttack_9 gives 6.
            case Custom.UFE.eAnimationMovesState.comboAttack_1:
            case Custom.UFE.eAnimationMovesState.comboAttack_1_weapon:
                ButtonIndex = 2;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_1;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_2:
            case Custom.UFE.eAnimationMovesState.comboAttack_2_weapon:
                ButtonIndex = 3;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_2;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_3:
            case Custom.UFE.eAnimationMovesState.comboAttack_3_weapon:
                ButtonIndex = 4;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_3;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_4:
            case Custom.UFE.eAnimationMovesState.comboAttack_4_weapon:
                ButtonIndex = 5;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_4;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_9:
            case Custom.UFE.eAnimationMovesState.comboAttack_9_weapon:
                ButtonIndex = 6;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_9;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                break;
            // The projectile, short cinematic, bite and knockdown combos share RIGTH_LEFT and take
            // buttons 3, 2, 4 and 5 respectively.
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile:
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile_weapon:
                ButtonIndex = 3;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic:
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic_weapon:
                ButtonIndex = 2;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite:
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite_weapon:
                ButtonIndex = 4;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown:
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown_weapon:
                ButtonIndex = 5;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                break;
            // comboAttack_10 is a DOWN_LEFT swipe with button 0.
            case Custom.UFE.eAnimationMovesState.comboAttack_10:
            case Custom.UFE.eAnimationMovesState.comboAttack_10_weapon:
                ButtonIndex = 0;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_10;
                Direction = SWIP_ARROW_DIRCTION.DOWN_LEFT;
                break;

            // Combos 11 to 14 set only the direction, so they reach the phase with button 0 and
            // standUp as the animation.
            case Custom.UFE.eAnimationMovesState.comboAttack_11:
            case Custom.UFE.eAnimationMovesState.comboAttack_12:
            case Custom.UFE.eAnimationMovesState.comboAttack_13:
            case Custom.UFE.eAnimationMovesState.comboAttack_14:
            case Custom.UFE.eAnimationMovesState.comboAttack_11_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_12_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_13_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_14_weapon:
                Direction = SWIP_ARROW_DIRCTION.DOWN_LEFT;
                break;
            // The start of sp3 is reported to the current phase when it is a SpecialAttackFtue. If
            // the current phase is a BasicAttack instead, the defaults still go to it below.
            case Custom.UFE.eAnimationMovesState.sp3_noweapon:
            case Custom.UFE.eAnimationMovesState.sp3_weapon:
                if (m_currentPhase < m_phaseList.Count)
                {
                    FtuePhaseBase Phase = m_phaseList[m_currentPhase];
                    if (Phase is SpecialAttackFtue)
                    {
                        SpecialAttackFtue SP = (SpecialAttackFtue)Phase;
                        SP.OnSp3Start();
                    }
                }
                break;
            default:
                break;
        }

        // The index check keeps the lookup inside the list once every phase has been passed; with
        // three phases, an index of 3 skips dispatch.
        if (m_currentPhase < m_phaseList.Count)
        {
            FtuePhaseBase Phase = m_phaseList[m_currentPhase];
            if (Phase is BasicAttack)
            {
                BasicAttack basicAtt = (BasicAttack)Phase;
                // A two-finger tap is always sent with button index 0.
                if (Direction == SWIP_ARROW_DIRCTION.TAP_2FINGER)
                {
                    basicAtt.CompleteGestureInput(Direction, _animation, 0);
                }
                else
                {

                    basicAtt.CompleteGestureInput(Direction, _animation, ButtonIndex);
                }
            }
        }

    }
    /// <summary>
    /// Called when a move finishes. It uses the same move table as MyAnimationStarted, except that
    /// blocking moves fall to the default. A BasicAttack phase receives only the direction, through
    /// SetFinish.
    /// </summary>
    public override void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
    {
        SWIP_ARROW_DIRCTION Direction = SWIP_ARROW_DIRCTION.NONE;
        int ButtonIndex = 0;
        if (SecureData.GameManager.Instance.ISInGameFTUE == false)
        {
            return;
        }
        Custom.UFE.eAnimationMovesState _animation = Custom.UFE.eAnimationMovesState.standUp;
        switch (_AnimState)
        {
            case Custom.UFE.eAnimationMovesState.basicAttack_1:
            case Custom.UFE.eAnimationMovesState.basicAttack_1_weapon:
                ButtonIndex = 2;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_1;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_2:
            case Custom.UFE.eAnimationMovesState.basicAttack_2_weapon:
                ButtonIndex = 3;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_2;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_3:
            case Custom.UFE.eAnimationMovesState.basicAttack_3_weapon:
                ButtonIndex = 4;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_3;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_4:
            case Custom.UFE.eAnimationMovesState.basicAttack_4_weapon:
                ButtonIndex = 5;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_4;
                break;
            case Custom.UFE.eAnimationMovesState.basicAttack_6:
            case Custom.UFE.eAnimationMovesState.basicAttack_6_weapon:
                ButtonIndex = 6;
                Direction = SWIP_ARROW_DIRCTION.LEFT;
                _animation = Custom.UFE.eAnimationMovesState.basicAttack_6;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_4:
            case Custom.UFE.eAnimationMovesState.comboAttack_4_weapon:
                ButtonIndex = 5;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_4;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_1:
            case Custom.UFE.eAnimationMovesState.comboAttack_1_weapon:
                ButtonIndex = 2;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_1;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_2:
            case Custom.UFE.eAnimationMovesState.comboAttack_2_weapon:
                ButtonIndex = 3;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_2;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_3:
            case Custom.UFE.eAnimationMovesState.comboAttack_3_weapon:
                ButtonIndex = 4;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_3;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_9:
            case Custom.UFE.eAnimationMovesState.comboAttack_9_weapon:
                ButtonIndex = 6;
                Direction = SWIP_ARROW_DIRCTION.DOWN_DOWN;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_9;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile:
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile_weapon:
                ButtonIndex = 3;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic:
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic_weapon:
                ButtonIndex = 2;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite:
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite_weapon:
                ButtonIndex = 4;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown:
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown_weapon:
                ButtonIndex = 5;
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown;
                break;
            // On completion comboAttack_10 reports RIGTH_LEFT, and combos 11 to 14 below do the
            // same, where MyAnimationStarted reports DOWN_LEFT for them.
            case Custom.UFE.eAnimationMovesState.comboAttack_10:
            case Custom.UFE.eAnimationMovesState.comboAttack_10_weapon:
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                _animation = Custom.UFE.eAnimationMovesState.comboAttack_10;
                break;
            case Custom.UFE.eAnimationMovesState.comboAttack_11:
            case Custom.UFE.eAnimationMovesState.comboAttack_12:
            case Custom.UFE.eAnimationMovesState.comboAttack_13:
            case Custom.UFE.eAnimationMovesState.comboAttack_14:
            case Custom.UFE.eAnimationMovesState.comboAttack_11_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_12_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_13_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_14_weapon:
                Direction = SWIP_ARROW_DIRCTION.RIGTH_LEFT;
                break;
            // The end of sp3 is reported to a SpecialAttackFtue phase and logged as a single
            // tutorial analytics event. Nothing is logged if the current phase is another type or
            // the list has been passed.
            case Custom.UFE.eAnimationMovesState.sp3_noweapon:
            case Custom.UFE.eAnimationMovesState.sp3_weapon:
                if (m_currentPhase < m_phaseList.Count)
                {
                    FtuePhaseBase Phase = m_phaseList[m_currentPhase];
                    if (Phase is SpecialAttackFtue)
                    {
                        SpecialAttackFtue SP = (SpecialAttackFtue)Phase;
                        SP.OnSp3End();
                        AnalyticsEventHandler.FtueSingle("SP3");
                    }
                }
                break;
            default:
                break;
        }
        // Moves not in the switch, blocking ones included, send NONE here.
        if (m_currentPhase < m_phaseList.Count)
        {
            FtuePhaseBase Phase = m_phaseList[m_currentPhase];
            if (Phase is BasicAttack)
            {
                BasicAttack basicAtt = (BasicAttack)Phase;
                basicAtt.SetFinish(Direction);
            }
        }

    }
    /// <summary>
    /// Activates the first phase directly without touching the current index; the list must hold at
    /// least one phase.
    /// </summary>
    public void StartPhase1()
    {
        m_phaseList[0].SetThisPhase();
    }
    /// <summary>
    /// True only while the current phase is a SpecialAttackFtue whose IsSpFilled is set. Any other
    /// phase, or an index past the end, gives false.
    /// </summary>
    public override bool ISSpAttackFTUE_SPFill()
    {
        if (m_currentPhase < m_phaseList.Count)
        {
            FtuePhaseBase Phase = m_phaseList[m_currentPhase];
            if (Phase is SpecialAttackFtue)
            {
                return ((SpecialAttackFtue)Phase).IsSpFilled;
            }
        }
        return false;
    }
}
