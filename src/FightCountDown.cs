/*
 * Starts the fight's 3-2-1 countdown after m_start seconds through whichever manager reference is
 * set, then watches the fight mode. While the fight mode reports COUNTDOWN321, the countdown state
 * object is given _EndPhaseCallback. That callback ends this phase and clears the delegate, so the
 * countdown state decides when the tutorial moves on.
 */
using UnityEngine;

public class FightCountDown : FtuePhaseBase
{
    [SerializeField] InGameFtueManager m_inGameFtue;
    [SerializeField] InGameFtueSkip m_inGameSkipFtue;
    [SerializeField] float    m_start;
    /// <summary>
    /// Keeps Update from touching the fight mode before the countdown has been started.
    /// </summary>
    private bool m_isStartUpdate;
    protected override void Start()
    {
        base.Start();
        Invoke("StartCountDown", m_start);
    }

    protected void StartCountDown()
    {
        if(m_inGameFtue!=null)
        {
            m_inGameFtue.LvlController.CurrentInGameFightMode.Start321CountDown();
        }

        if (m_inGameSkipFtue != null)
        {
            m_inGameSkipFtue.LvlController.CurrentInGameFightMode.Start321CountDown();
        }
        m_isStartUpdate = true;
    }

    private bool m_EndPhaseCallbackAssigned = false;
    protected override void Update()
    {
        base.Update();
        if (!m_isStartUpdate)
        {
            return;
        }
        // The cast depends on the state id: CurrentState is treated as InGameStateCountDown321
        // only while the id is COUNTDOWN321.
        if (m_inGameFtue != null && m_inGameFtue.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.COUNTDOWN321 && !m_EndPhaseCallbackAssigned)
        {
            ((InGameStateCountDown321)m_inGameFtue.LvlController.CurrentInGameFightMode.CurrentState).m_FTUEEndPhase = new MyDelegates.DelegateVoid(_EndPhaseCallback);
            m_EndPhaseCallbackAssigned = false;
        }

        if (m_inGameSkipFtue != null && m_inGameSkipFtue.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.COUNTDOWN321 && !m_EndPhaseCallbackAssigned)
        {
            ((InGameStateCountDown321)m_inGameSkipFtue.LvlController.CurrentInGameFightMode.CurrentState).m_FTUEEndPhase = new MyDelegates.DelegateVoid(_EndPhaseCallback);
            m_EndPhaseCallbackAssigned = false;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }


    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnResetDefault()
    {
        base.OnResetDefault();
    }

    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }

    public override void SetThisPhase()
    {
        base.SetThisPhase();
    }

    public override void OnTap()
    {
        base.OnTap();
    }

    protected override void EndPhase()
    {
        base.EndPhase();
    }

    /// <summary>
    /// EndPhase runs first; then the delegate is removed from the current state of each manager
    /// reference that is set.
    /// </summary>
    private void _EndPhaseCallback()
    {
        EndPhase();
        if(m_inGameFtue!=null)
        {
            ((InGameStateCountDown321)m_inGameFtue.LvlController.CurrentInGameFightMode.CurrentState).m_FTUEEndPhase = null;
        }
        if (m_inGameSkipFtue != null)
        {
            ((InGameStateCountDown321)m_inGameSkipFtue.LvlController.CurrentInGameFightMode.CurrentState).m_FTUEEndPhase = null;
        }
    }
}
