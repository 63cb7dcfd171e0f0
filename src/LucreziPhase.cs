/*
 * Runs the opening dialogue of the tutorial as a small state machine stepped once per frame from
 * Update. Half a second after Start the first message is shown with an OK button. OK moves to a
 * second message offering two choices, and either choice closes the message and ends the phase;
 * the cancel choice first skips the tutorial through the manager. Each message state shows its
 * text once, then waits in a button state until message animation 1 finishes, plays the button
 * animations and idles in none until a click sets a new state.
 */
using UnityEngine;
using I2.Loc;

public class LucreziPhase : FtuePhaseBase
{
    [SerializeField]
    private InGameFtueManager m_inGameFtue;
    [SerializeField]
    private FTUEMessage m_displayMessage;
    [SerializeField]
    private GameObject m_OkButton;
    [SerializeField]
    private GameObject m_cancelButton;

    [SerializeField]
    private UILabel m_okLabel;
    [SerializeField]
    private UILabel m_cancelLable;

    [SerializeField]
    private GameObject m_colliderBox;

    /// <summary>
    /// Message states act once and move on, One_button and Two_Button poll each frame, and none
    /// waits for a click.
    /// </summary>
    enum Phase1_State
    {
        none,
        FtueMessage_1,
        FtueMessage_2,
        FtueMessage_3,
        FtueMessage_Disable,
        message_top_down,
        One_button,
        Two_Button,
        Finish,
    }
    private Phase1_State _state;
    /// <summary>
    /// Records which message is on screen so that Click and the back key know what a button press
    /// means: NONO for the first message, TEACH_OR_NOT for the choice.
    /// </summary>
    enum Decision_State
    {
        NONO,
        TEACH_OR_NOT,
        NO_TEACH,
        FINISH
    }
    private Decision_State m_buttonState;
   
    /// <summary>
    /// Indices into the message's animation set for the OK and cancel buttons; index 1 is the
    /// message animation the button states wait on.
    /// </summary>
    private int m_okIndex = 3;

    private int m_cancelIndex = 4;
    private int count;
    protected override void Start()
    {
        m_OkButton.SetActive(false);
        m_cancelButton.SetActive(false);
        count = 0;
        m_displayMessage.SetTapLabel = false;
        // Invoked by name, so renaming stateSet breaks it without a compile error. Until it fires
        // the state stays at its default none and setState does nothing.
        Invoke("stateSet", 0.5f);
        base.Start();
    }

    void stateSet()
    {
        _state = Phase1_State.FtueMessage_1;
    }
    protected override void OnEnable()
    {
        // Player input is switched off for as long as the dialogue runs.
        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableDisableAllInputs(false);

        // Handlers are added here and removed in OnDisable, so re-enabling the phase does not
        // attach Click twice.
        UIEventListener.Get(m_OkButton).onClick += Click;
        UIEventListener.Get(m_cancelButton).onClick += Click;
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        UIEventListener.Get(m_OkButton).onClick -= Click;
        UIEventListener.Get(m_cancelButton).onClick -= Click;
        base.OnDisable();
    }
    protected override void Update()
    {
        setState();
        // The back key only shows a toast while a dialog is up and one of the two messages is
        // waiting for an answer; it never closes the dialogue.
        if (Input.GetKeyUp(KeyCode.Escape) && m_inGameFtue.ISDialogPop)
        {
            if (m_buttonState == Decision_State.NONO)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
            else if (m_buttonState == Decision_State.TEACH_OR_NOT)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
        }
        base.Update();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    protected override void EndPhase()
    {
        UIEventListener.Get(m_colliderBox).onClick -= Click;
        base.EndPhase();
    }
    void setState()
    {
        switch (_state)
        {
            case Phase1_State.FtueMessage_1:
                m_displayMessage.SetMessage = ScriptLocalization.Get("KEY_FTUE_POPUP_TEXT1");
                m_displayMessage.SetCharacter = "npc1_Lucrezia";
                m_displayMessage.ShowMessage();
                _state = Phase1_State.One_button;
                m_buttonState = Decision_State.NONO;
                m_okLabel.text = ScriptLocalization.Get("KEY_FTUE_OKAY");
                break;
            case Phase1_State.FtueMessage_2:
                m_displayMessage.SetTapLabel = false;
                m_displayMessage.SetMessage = ScriptLocalization.Get("KEY_FTUE_POPUP_TEXT2");
                m_displayMessage.ShowMessage();
                _state = Phase1_State.Two_Button;
                m_buttonState = Decision_State.TEACH_OR_NOT;
                m_okLabel.text = ScriptLocalization.Get("KEY_FTUE_TEACHME");
                m_cancelLable.text = ScriptLocalization.Get("KEY_FTUE_IGOTTHIS");

                AnalyticsEventHandler.Ftue_Lucrezia_Tap("Ok");
                break;
            case Phase1_State.FtueMessage_3:
                m_displayMessage.SetTapLabel = false;
                m_displayMessage.SetMessage = ScriptLocalization.Get("KEY_FTUE_POPUP_TEXT3");
                m_displayMessage.ShowMessage();
                _state = Phase1_State.One_button;
                m_buttonState = Decision_State.NO_TEACH;
                m_okLabel.text = ScriptLocalization.Get("KEY_FTUE_OKAY");
                break;
            case Phase1_State.FtueMessage_Disable:
                m_displayMessage.OnClose();
                _state = Phase1_State.Finish;
                // Recursing with Finish ends the phase in the same frame rather than on the next
                // Update.
                setState();
                break;
            case Phase1_State.One_button:
                // Buttons appear only after message animation 1 finishes. The state then drops to
                // none so they are played just once.
                if (m_displayMessage.GetAnimation.ISAnimationFinish(1))
                {
                    m_displayMessage.GetAnimation.playForward(m_okIndex, true);
                    _state = Phase1_State.none;
                }
                break;
            case Phase1_State.Two_Button:
                if (m_displayMessage.GetAnimation.ISAnimationFinish(1))
                {
                    m_displayMessage.GetAnimation.playForward(m_okIndex, true);
                    m_displayMessage.GetAnimation.playForward(m_cancelIndex, true);
                    _state = Phase1_State.none;
                }
                break;
            case Phase1_State.Finish:
                EndPhase();
                break;
            default:
                break;
        }
    }
    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }
    public override void OnTap()
    {
        base.OnTap();
    }
    /// <summary>
    /// Buttons are told apart by GameObject name, so the OK and cancel buttons need different
    /// names. A click that does not match the current decision state changes nothing, but both
    /// buttons are hidden after every click.
    /// </summary>
    void Click(GameObject _obj)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        if (_obj.name.Equals(m_cancelButton.name))
        {
            if (m_buttonState == Decision_State.TEACH_OR_NOT)
            {
                // Control passes to InGameFtueSkip at once, while this phase closes its message
                // and ends on the next Update.
                m_inGameFtue.OnFtueSkip();
                _state = Phase1_State.FtueMessage_Disable;
                AnalyticsEventHandler.FtueSkip();
            }
        }
        else if (_obj.name.Equals(m_OkButton.name))
        {
            if (m_buttonState == Decision_State.NONO)
            {
                _state = Phase1_State.FtueMessage_2;
                AnalyticsEventHandler.FtueDual("Lucrezia_Tap", "Ok");
            }
            else if (m_buttonState == Decision_State.TEACH_OR_NOT)
            {
                _state = Phase1_State.FtueMessage_Disable;
                AnalyticsEventHandler.FtueLearn();
            }
        }
        m_OkButton.SetActive(false);
        m_cancelButton.SetActive(false);
    }
}
