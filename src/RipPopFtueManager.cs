/*
 * Steps through the RipPop tutorial phases held by FtueManagerBase. The first phase is activated
 * 0.2 seconds after Start through Invoke, and each finished phase moves on to the next. Animation
 * callbacks are ignored.
 */
using UnityEngine;
using I2.Loc;

public class RipPopFtueManager : FtueManagerBase
{
    LevelController m_LvlController;
    public LevelController LvlController {
        set{ m_LvlController=value;}
        get{ return m_LvlController;}
    }

    protected override void Start()
    {
        Invoke("SetPhaseToCurrent", 0.2f);
    }
    protected override void Update()
    {
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void OnReset()
    {
        base.OnReset();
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
    public override void MyAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }
    public override void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }

    /// <summary>
    /// Ends the current phase only when it is a RipPopPhase2, leaving any other phase running. The
    /// current index must be inside the phase list, since it is read without a bounds check.
    /// </summary>
    public void EndPhase(GameObject _obj=null)
    {
        FtuePhaseBase phase = m_phaseList[m_currentPhase];
        if (phase is RipPopPhase2)
        {
            RipPopPhase2 ripPop2 = (RipPopPhase2)phase;
            ripPop2.End();
        }
    }
}
