using UnityEngine;

/// <summary>
/// Drives the completion banner through slide-down, stamp, stay and slide-up.
/// ShowChallengeNotification starts the sequence and Update advances it one step per frame.
/// </summary>
public class SecondaryObjectiveNotification : MonoBehaviour {

    #region VARIABLES
    #region Enums
    private enum eNotifyShowStates    //What states does the notification go through while showing nothing->show->stay->hide->nothing
    {
        RESET = 0,
        MOVING_DOWN = 1,    //Animation components index should relate to the index of code.
        COMPLETE_STAMP = 2,
        STAY = 3,
        MOVING_UP = 4,
        NONE = 999
    }
    #endregion

    #region Serialize Fields
    #region SERIALIZED_UI_SPRITE
    [SerializeField]
    private UISprite m_spr0;
    [SerializeField]
    private UISprite m_spr1;
    [SerializeField]
    private UISprite m_spr3;
    [SerializeField]
    private UISprite m_sprFullBg;
    [SerializeField]
    private UISprite m_spr_circle;
    [SerializeField]
    private UISprite m_spr_tick;
    #endregion

    #region SERIALIZED_UI_LABEL
    [SerializeField]
    private UILabel m_challengeInfo;
    [SerializeField]
    private UILabel m_labCompleted;
    #endregion

    [SerializeField]
    PlayAnimationSet m_AnimComponent;
    #endregion
    
    private eNotifyShowStates m_eNotificationState;
    private bool bIsNotificationActive;
    private float m_fShowTimer;
    private float m_fNotificationStayDuration = 1.50f;
    #endregion

    #region PROPERTIES
    public bool IsNotificationActive { get { return bIsNotificationActive; } }
    #endregion

    #region MONOBEHAVIOR_METHODS
    // Use this for initialization
    public void Start()
    {
        m_AnimComponent.OnReset();
        m_AnimComponent.ISPlayStart = true;
        m_fShowTimer = m_fNotificationStayDuration;
        // The state field starts at RESET (0), so NONE is a real change here. This keeps the first
        // Update from running the RESET step.
        ChangeNoticationShowStates(eNotifyShowStates.NONE);
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyUp(KeyCode.K)) // Press 'K' to show the notification
        {
            ShowChallengeNotification("Challenge Completed");
        }
        StateTransition();
    } 
    #endregion

    #region OTHER_METHODS
    /// <summary>
    ///     Changes the current state of the achievement notification.
    /// </summary>
    private void StateTransition()
    {
        switch (m_eNotificationState)
        {
            case eNotifyShowStates.MOVING_DOWN:    //Waiting for animation to go down
                if (m_AnimComponent.ISAnimationFinish(0))
                {
                    ChangeNoticationShowStates(eNotifyShowStates.COMPLETE_STAMP);
                }
                break;
            case eNotifyShowStates.COMPLETE_STAMP:   //Waiting for the stamp animation to finish
                if (m_AnimComponent.ISAnimationFinish(1))
                {
                    ChangeNoticationShowStates(eNotifyShowStates.STAY);
                }
                break;
            case eNotifyShowStates.STAY: //Waiting for some time to complete the time for the notification to stay.
                // The stay timer counts down only while a notification is active. At 60 fps (about
                // 0.0167 s per frame) the 1.5 s stay lasts roughly 90 frames.
                if (bIsNotificationActive)
                {
                    m_fShowTimer -= Time.deltaTime;
                    if (m_fShowTimer <= 0.0f)
                    {
                        m_fShowTimer = 0.0f;
                        ChangeNoticationShowStates(eNotifyShowStates.MOVING_UP);
                    }
                }
                break;
            case eNotifyShowStates.MOVING_UP:   //Waiting for the notification to complete its moving up animation
                // Clip 0 is the slide-down clip, here playing in reverse, so its finish means the
                // banner is back out of view.
                if (m_AnimComponent.ISAnimationFinish(0))
                {
                    ChangeNoticationShowStates(eNotifyShowStates.RESET);
                    bIsNotificationActive = false;
                }
                break;
            case eNotifyShowStates.RESET:  //Reset animation at the index and set the state to NONE.
                // Rewinding the stamp clip (index 1) lets the next show play the stamp from its
                // start.
                m_AnimComponent.OnResetAnimationIndex(1);
                ChangeNoticationShowStates(eNotifyShowStates.NONE);
                break;
            case eNotifyShowStates.NONE:   //Do Nothing.
                break;
        }

    }

    /// <summary>
    ///     Change the state of the achievement notification only if the new state is different from the current state.
    /// </summary>
    private void ChangeNoticationShowStates(eNotifyShowStates _eNewState)
    {
        // Re-requesting the current state does nothing. A second ShowChallengeNotification while
        // the banner is already sliding down won't restart the slide; only the text and the stay
        // timer are refreshed.
        if (_eNewState == m_eNotificationState)
            return;

        switch (_eNewState)
        {
            case eNotifyShowStates.RESET: //Reset animation at the index and set the state to NONE.
                break;
            case eNotifyShowStates.MOVING_DOWN: //Start moving down
                m_AnimComponent.playForward(0, false);
                break;
            case eNotifyShowStates.COMPLETE_STAMP: //Start the Completed stamp animation
                m_AnimComponent.playForward(1, true);
                break;
            case eNotifyShowStates.STAY:  //make the notification stay
                break;
            case eNotifyShowStates.MOVING_UP:    //Start the notification moving upwards.
                m_AnimComponent.playReverse(0);
                break;
            default:
                break;
        }

        m_eNotificationState = _eNewState;
    }

    /// <summary>
    ///     Enable/Show the GUI for the secondary objectives notification along with the challenge to show.
    /// </summary>
    public void ShowChallengeNotification(string _SecObjTxtID)
    {
        // Rewind the stamp before starting, so it replays even if the RESET step has not run since
        // the last show.
        m_AnimComponent.OnResetAnimationIndex(1);
        // The argument is a localization key, and the banner shows the text found for it.
        m_challengeInfo.text = I2.Loc.ScriptLocalization.Get(_SecObjTxtID, false);

        bIsNotificationActive = true;
        ChangeNoticationShowStates(eNotifyShowStates.MOVING_DOWN);
        // This is set after the state change, so every call, including a repeated one, gets the
        // full stay duration.
        m_fShowTimer = m_fNotificationStayDuration;
    }
    #endregion

}
