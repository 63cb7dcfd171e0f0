using UnityEngine;

public class SunshinePhase1 : FtuePhaseBase
{
    [SerializeField]
    private FtueSunshineManager m_sunshineMgr;
    [SerializeField]
    private SunshineAnimation m_sunShineController;
    [SerializeField]
    private BoxCollider m_collider;
    [SerializeField]
    private GameObject m_button;
    [SerializeField]
    private float StartTime = 1.0f;
    private bool m_isButtonEnable;

    #region Unity Methods

    protected override void Start()
    {
        UIEventListener.Get(m_button).onClick += onTap;
        m_collider.enabled = false;
        Invoke("ShowMessage", StartTime);
    }

    protected override void Update()
    {
#if UNITY_ANDROID || UNITY_WP8 || UNITY_WP_8_1
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("BACK KEY PRESSED");
            onTap(null);
        }
#endif
        if (!m_collider.enabled && m_sunshineMgr.GetMessageNpc.GetAnimation.ISAnimationFinish(1))
        {
            m_collider.enabled = true;
        }
        if (!m_isButtonEnable && m_sunshineMgr.GetMessageNpc.GetAnimation.ISAnimationFinish(1))
        {
            m_sunshineMgr.GetMessageNpc.GetAnimation.playForward(3, true);
            m_isButtonEnable = true;
        }
    }

    protected override void EndPhase()
    {
        base.EndPhase();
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
    #endregion

    #region Public Methods

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnResetDefault()
    {
        base.OnResetDefault();
    }

    public override void SetThisPhase()
    {
        base.SetThisPhase();
    }

    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }

    #endregion

    #region Private Methods
    /// <summary>
    /// Raises the npc message event.
    /// </summary>
    private void ShowMessage()
    {
        m_sunshineMgr.GetMessageNpc.SetMessage = I2.Loc.ScriptLocalization.Get("SUNSHINE_FTUE01");
        m_sunshineMgr.GetMessageNpc.SetCharacter = "npc1_Lucrezia";
        m_sunshineMgr.GetMessageNpc.ShowMessage();
    }

    private void onTap(GameObject _obj)
    {
        Debug.Log("TAP");
        EndPhase();
        UIEventListener.Get(m_button).onClick -= onTap;
    }
    #endregion
}
