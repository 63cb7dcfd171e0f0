/*
 * Shows a one-off pause-menu tutorial message. After a short delay it opens the HUD pause screen,
 * waits m_TimerPopUP seconds, shows a localized character message with an OK label, then freezes
 * game time once the message animation finishes. Clicking OK closes the message, enables the pause
 * screen's call to action and ends the phase. m_state is the only link between the click handler
 * and Update.
 */
using UnityEngine;

public class ExcellentFtueMessage : FtuePhaseBase
{
    [SerializeField] IngameHUDController m_hudController;
    [SerializeField] InGameFtueManager m_inGameFtue;
    [SerializeField] FTUEMessage m_displayMessage;
    [SerializeField] GameObject m_OkButton;
    [SerializeField] UILabel    m_okLabel;
    [SerializeField] string     m_ftueMessage;
    [SerializeField] float      m_TimerPopUP;
    /// <summary>
    /// Starts at NONE, which Update ignores, until stateSet runs 0.3 s after Start.
    /// </summary>
    private Excellent_State     m_state;
    private float               m_timer;

    protected override void Start()
    {
        SecureData.GameManager.Instance.ISFTUESPausePop = true;
        m_OkButton.SetActive(false);
        Invoke("stateSet", 0.3f);
       
    }

    void stateSet()
    {
        m_state = Excellent_State.PAUSE_SCREEN;
    }

    protected override void Update()
    {
        switch (m_state)
        {
            case Excellent_State.PAUSE_SCREEN:
            if(m_hudController!=null)
            {
                m_hudController.OnPauseClicked(null);
            }
            m_state = Excellent_State.MESSAGE;
                m_timer = 0f;
                // Game time is set running so that Time.deltaTime advances the popup timer below;
                // BUTTON stops it again.
                Time.timeScale = 1f;

            break;

            case Excellent_State.MESSAGE:
                if(m_timer > m_TimerPopUP)
                {
                    m_displayMessage.SetMessage = I2.Loc.ScriptLocalization.Get(m_ftueMessage);
                    m_displayMessage.SetCharacter = "npc1_Lucrezia";
                    m_displayMessage.ShowMessage();
                    m_okLabel.text = I2.Loc.ScriptLocalization.Get("KEY_FTUE_OKAY");
                    m_state = Excellent_State.BUTTON;
                }
                else
                {
                    m_timer += Time.deltaTime;
                }
            break;

            case Excellent_State.BUTTON:
                    // Waits for message animation 1 to end, then plays animation 3 and sets
                    // timeScale to 0, freezing scaled time until the OK click.
                    if (m_displayMessage.GetAnimation.ISAnimationFinish(1))
                    {
                        m_displayMessage.GetAnimation.playForward(3, true);
                        m_state = Excellent_State.NONE;
                        Time.timeScale = 0f;
                    }
            break;

            case Excellent_State.DISABLE_MESSAGE:
            if(m_hudController!=null && m_hudController.PauseScreen!=null)
            {
                m_hudController.PauseScreen.EnabledCallToAction(true);
            }
            m_displayMessage.OnClose();
            m_state = Excellent_State.FINISH;
            break;

            case Excellent_State.FINISH:
            EndPhase();
            break;
        }

        // The back key is checked every frame whatever the state; while a tutorial dialog is up it
        // only shows a toast.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(m_inGameFtue.ISDialogPop)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
        }
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override void OnEnable()
    {
        UIEventListener.Get(m_OkButton).onClick += OnButtonClick;
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        UIEventListener.Get(m_OkButton).onClick -= OnButtonClick;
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
    /// Moves to DISABLE_MESSAGE so the next Update closes the message; the button is hidden at
    /// once.
    /// </summary>
    void OnButtonClick(GameObject _obj)
    {
        m_state = Excellent_State.DISABLE_MESSAGE;
        m_OkButton.SetActive(false);
        AnalyticsEventHandler.FtueDual("Pause_Menu","Ok");
        

    }


    enum Excellent_State
    {
        NONE,
        PAUSE_SCREEN,
        MESSAGE,
        BUTTON,
        DISABLE_MESSAGE,
        FINISH
    }


}
