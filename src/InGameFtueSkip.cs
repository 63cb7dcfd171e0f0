/*
 * Stands in for the tutorial manager after a skip. OnFtueSkip restores normal fighting by
 * switching on the enemy's health and both gauges, re-enabling player input, setting the AI brain
 * to WORKING and allowing the pause popup again, while the player's health stays frozen. Its
 * animation callbacks are empty, so moves no longer reach any phase.
 */
using UnityEngine;

public class InGameFtueSkip : FtueManagerBase
{
    [SerializeField]
    private GameObject m_PlayerBoost;
    [SerializeField]
    private GameObject m_EnemyBoost;
    [SerializeField]
    private GameObject m_sunshineObj;
    /// <summary>
    /// Not serialized; it must be assigned through GetAnimation before Start runs, since Start
    /// resets it.
    /// </summary>
    private PlayAnimationSet m_Animation;
    private LevelController m_LvlController;
    public LevelController LvlController {
        set { m_LvlController = value; }
        get { return m_LvlController; }
    }
    public PlayerHUDManager PlayerHud {
        get { 
            return m_LvlController.UIManager.HUDController.PlayerHud;
        }
    }
    public PlayAnimationSet GetAnimation
    {
        set{ m_Animation = value;}
        get { return m_Animation; }
    }

    /// <summary>
    /// Runs after OnFtueSkip has already changed the fight, because activation and that call happen
    /// in the same frame. base.Start comes after the phase is set.
    /// </summary>
    protected override void Start()
    {

        OnReset();
        m_Animation.OnReset();
        SetPhaseToCurrent();
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    public override void OnReset()
    {
        m_sunshineObj.SetActive(false);
        m_PlayerBoost.SetActive(false);
        m_EnemyBoost.SetActive(false);
        base.OnReset();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    public override void NextPhase()
    {
        base.NextPhase();
    }
    public override void OnCurrentPhaseEnd()
    {
        NextPhase();
        SetPhaseToCurrent();
    }
    public override void SetPhaseToCurrent()
    {
        base.SetPhaseToCurrent();
    }
    public override void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }
    public override void MyAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
    {

    }

    public void OnFtueSkip()
    {
        LvlController.P1Controller.HealthMgr.ShouldCalculate = false;
        LvlController.P2Controller.HealthMgr.ShouldCalculate = true;

        m_LvlController.P1Controller.GaugeMgr.ShouldCalculate = true;
        m_LvlController.P2Controller.GaugeMgr.ShouldCalculate = true;
        LvlController.P1Controller.MyInputController.EnableDisableAllInputs(true);
        LvlController.AIBrain.ChangeBrainState(Brain.eBrainState.WORKING);
        SecureData.GameManager.Instance.ISFTUESPausePop = true;
    }
}
