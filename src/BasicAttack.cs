/*
 * Runs one attack-tutorial phase with a per-frame state machine. After a short start delay it
 * shows an instruction message, replays a swipe or tap hint at intervals and enables only the
 * player inputs that gesture needs, then waits for gesture reports. CompleteGestureInput,
 * OnButtonClick and SetFinish move m_state forward, and Update reacts to each state by playing
 * texture animations. A dictionary of accepted moves, built in Start from the configured
 * direction, lets each distinct move count only once toward m_TotalPlay. The phase ends through
 * EndPhase once the closing animations have finished.
 */
using UnityEngine;
using Custom.UFE;
using System.Collections.Generic;

public class BasicAttack : FtuePhaseBase
{
    /// <summary>
    /// Steps of the Update state machine; NONO is the default value, and Update does nothing in it
    /// until setState moves to MESSAGE2.
    /// </summary>
    public enum GesturePhase
    {
        NONO,
        MESSAGE1,
        GESTURE_PLAY,
        PLAY1_DONE,
        MESSAGE2,
        PLAY2,
        PLAY2_DONE,
        MESSAGE3,
        FINISH
    };

    [SerializeField] InGameFtueManager  m_inGameFtue;
    [SerializeField] SwipArrow          m_swipArrow;
    [SerializeField] FtueTap            m_ftueTap;
    /// <summary>
    /// Instruction messages; index 0 is used for TAP_2FINGER and index 1 for every other direction,
    /// so non-tap setups need at least two entries.
    /// </summary>
    [SerializeField] MessageWith2Label[] m_messageWithLabel;
    [SerializeField] MessageTexture     m_messageWithTexture;
    [SerializeField] GameObject         m_buttonClick;
    /// <summary>
    /// The single gesture this instance teaches; it selects the accepted moves, the hint shown, the
    /// inputs enabled and the message used, and reports for any other direction are ignored.
    /// </summary>
    [SerializeField] SWIP_ARROW_DIRCTION _dirction;
    /// <summary>
    /// Animation index on m_messageWithTexture played once the last move's animation ends; FINISH
    /// waits for it before playing m_messageEnableIndex and scheduling EndPhase.
    /// </summary>
    [SerializeField] int                m_attacklistDisableIndex;
    [SerializeField] int m_messageEnableIndex;
    /// <summary>
    /// Seconds between hint replays while the gesture is still awaited.
    /// </summary>
    [SerializeField] float                      REPEAT_TIME = 2f;
    /// <summary>
    /// For LEFT, DOWN_DOWN and RIGTH_LEFT this is replaced in AddToAttackList by a parsed plugin
    /// variable; the serialized value only stays for the other directions.
    /// </summary>
    [SerializeField] int m_TotalPlay            = 3;

    private MessageWith2Label m_currentMessage;
    private GesturePhase m_state;
    
    /// <summary>
    /// Seconds since the hint was last replayed.
    /// </summary>
    private float       m_GTime;
    
    private bool        m_isGestureNotDone;
    private int         m_clickCount;
    /// <summary>
    /// Raised by each newly counted move and by each OK-button click; compared with m_TotalPlay to
    /// choose between another round and the closing message.
    /// </summary>
    private int         m_playCount;
    /// <summary>
    /// Animation index handed to m_messageWithTexture; taken from each reported gesture, and forced
    /// to 2 for the two-finger tap.
    /// </summary>
    private int m_animIndex = 4;
    private eAnimationMovesState m_aminMove;
    /// <summary>
    /// Guards FINISH so the final animation and EndPhase are scheduled only once.
    /// </summary>
    private bool        m_isFinish;


    /// <summary>
    /// Moves accepted for the current direction, each with a performed flag so repeating the same
    /// move is not counted again.
    /// </summary>
    private Dictionary<eAnimationMovesState, FtueAttackList> m_AttlackList;
    public bool GestureNotDone
    {
        get
        {
            return m_isGestureNotDone;
        }
        set
        {
            m_isGestureNotDone = value;
        }
    }

    /// <summary>
    /// Delay before the state machine leaves its idle state after Start.
    /// </summary>
    [SerializeField] float m_PhaseStartDelay = 0.1f;
    /// <summary>
    /// Resets every message and hint widget and builds the accepted-move list before anything is
    /// shown; m_state stays at its default NONO until the delayed setState call switches it to
    /// MESSAGE2.
    /// </summary>
    protected override void Start()
    {
        m_AttlackList = new Dictionary<eAnimationMovesState, FtueAttackList>();
        for (int i = 0; i < m_messageWithLabel.Length; i++)
        {
            m_messageWithLabel[i].OnReset();
        }
        if(m_messageWithTexture!=null)
        {
            m_messageWithTexture.OnReset();
        }
        if(m_swipArrow!=null)
        {
            m_swipArrow.OnReset();
        }
        if(m_ftueTap!=null)
        {
            m_ftueTap.OnReset();
        }
        AddToAttackList(_dirction);
        m_clickCount = 0;
        Invoke("setState", m_PhaseStartDelay);
        base.Start();
    }

    void setState()
    {
        m_state = GesturePhase.MESSAGE2;
    }

    protected override void Update()
    {
        switch(m_state)
        {
            // Takes two frames: if a message is still showing it is hidden first, and on the next
            // frame message 0 is shown and the hint loop starts.
            case GesturePhase.MESSAGE1:
                m_isFinish = false;
                if(m_currentMessage!=null)
                {
                    DisableMessage();
                }
                else
                {
                    m_currentMessage = m_messageWithLabel[0];
                    OnShowMessage();
                    GestureNotDone = true;
                    m_GTime = REPEAT_TIME-0.5f;
                    m_state = GesturePhase.GESTURE_PLAY;
                }
            break;

            case GesturePhase.GESTURE_PLAY:
            // Replays the hint each time the counter passes REPEAT_TIME, until a gesture report or
            // a click clears GestureNotDone.
            if(GestureNotDone)
            {
                if(m_GTime > REPEAT_TIME)
                {
                  OnSetGesturePlay();
                  m_GTime = 0;
                }
                else
                {
                    m_GTime+=Time.deltaTime;
                }
            }
            break;

            // Stops hint replays. The two-finger tap goes straight to the closing message; other
            // directions wait in PLAY2 while m_playCount is below m_TotalPlay. With m_TotalPlay 3
            // and one counted move, the phase waits in PLAY2.
            case GesturePhase.PLAY1_DONE:
                GestureNotDone = false;
                m_aminMove = eAnimationMovesState.none;
                if(_dirction == SWIP_ARROW_DIRCTION.TAP_2FINGER)
                {
                   m_messageWithTexture.Play(m_animIndex);
                   m_state = GesturePhase.MESSAGE3;
                }
                else
                {
                    if (m_playCount < m_TotalPlay)
                    {
                        m_state = GesturePhase.PLAY2;

                    }
                    else
                    {
                        m_state = GesturePhase.MESSAGE3;
                    }
                }
            break;

            // Entry state after the start delay: shows the direction's message and the texture
            // animation, then starts the hint loop.
            case GesturePhase.MESSAGE2:
                if (_dirction == SWIP_ARROW_DIRCTION.TAP_2FINGER)
                {
                    m_currentMessage = m_messageWithLabel[0];
                }
                else
                {
                    m_currentMessage = m_messageWithLabel[1];
                }
                OnShowMessage();
                if (m_messageWithTexture != null)
                {
                    m_messageWithTexture.gameObject.SetActive(true);
                    m_messageWithTexture.PlayAnimation();
                }
                GestureNotDone = true;
                // Starting 0.5 s short of REPEAT_TIME makes the first hint appear after about half
                // a second rather than a full interval; with REPEAT_TIME 2 the counter starts at
                // 1.5.
                m_GTime = REPEAT_TIME-0.5f;
                m_state = GesturePhase.GESTURE_PLAY;
            break;

            // Idle wait; CompleteGestureInput or a second button click leaves this state.
            case GesturePhase.PLAY2:
            break;

            case GesturePhase.PLAY2_DONE:
                // Only indices 2 through 6 are played; for any other index the state just moves on
                // to the count check.
                if (m_animIndex > 1 && m_animIndex < 7)
                {
                    m_messageWithTexture.Play(m_animIndex);
                }
                if (m_playCount >= m_TotalPlay)
                {
                    m_state = GesturePhase.MESSAGE3;
                }
                else
                {
                    m_state = GesturePhase.PLAY2;
                }
            break;

            // Waits until the animation for the last move has finished before playing the
            // completion animation. Only the two-finger tap schedules FINISH itself, half a second
            // later; other directions reach FINISH through SetFinish.
            case GesturePhase.MESSAGE3:
                if(m_messageWithTexture.GetAnimation.ISAnimationFinish(m_animIndex))
                {
                    Debug.Log(" _dirction  "+_dirction);
                    m_messageWithTexture.GetAnimation.playForward(m_attacklistDisableIndex, true);
                    m_state = GesturePhase.NONO;
                    if(_dirction == SWIP_ARROW_DIRCTION.TAP_2FINGER)
                    {
                        Invoke("setFinish", 0.5f);
                    }
                }
            break;

            case GesturePhase.FINISH:
                // m_isFinish keeps this from scheduling EndPhase twice; EndPhase runs 0.3 s after
                // the final animation starts.
                if (m_messageWithTexture.GetAnimation.ISAnimationFinish(m_attacklistDisableIndex) && !m_isFinish)
                {
                    m_isFinish = true;
                    m_messageWithTexture.GetAnimation.playForward(m_messageEnableIndex, true);
                    Invoke("EndPhase",0.3f);
                    m_state = GesturePhase.NONO;
                }
            break;
        }
        base.Update();
    }
    void AttacllistAnim()
    {
        m_messageWithTexture.GetAnimation.playForward(m_attacklistDisableIndex, true);
    }
    void setFinish()
    {
        m_state = GesturePhase.FINISH;
    }

    /// <summary>
    /// Finish request from outside; it takes effect only for this instance's direction and only
    /// once m_playCount has reached m_TotalPlay, and is otherwise ignored.
    /// </summary>
    public void SetFinish(SWIP_ARROW_DIRCTION _dir)
    {
        if (_dir == _dirction)
        {
            if (m_playCount >= m_TotalPlay)
            {
                m_state = GesturePhase.FINISH;
            }
        }

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Turns on all player 1 inputs and subscribes the click handler; OnDisable removes the same
    /// handler, so enabling the object again does not add it twice.
    /// </summary>
    protected override void OnEnable()
    {
        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableDisableAllInputs(true);
        UIEventListener.Get(m_buttonClick).onClick += OnButtonClick;
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        UIEventListener.Get(m_buttonClick).onClick -= OnButtonClick;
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

    /// <summary>
    /// Stores the end callback directly rather than passing it to the base method.
    /// </summary>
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

    /// <summary>
    /// Hides any message still showing before the base class ends the phase.
    /// </summary>
    protected override void EndPhase()
    {
        DisableMessage();
        base.EndPhase();
    }

    void OnShowMessage()
    {
        if (m_currentMessage != null)
        {
            m_currentMessage.gameObject.SetActive(true);
            m_currentMessage.OnReset();
            m_currentMessage.PlayAnimation();
        }
    }

    /// <summary>
    /// Clearing m_currentMessage is what lets MESSAGE1 tell a shown message from none.
    /// </summary>
    void DisableMessage()
    {
        if (m_currentMessage!=null)
        {
            m_currentMessage.gameObject.SetActive(false);
            m_currentMessage = null;
        }
    }
    /// <summary>
    /// The first click acts like a completed first gesture and the second like a completed PLAY2
    /// move. Every click, including later ones, also raises m_playCount, so clicks and counted
    /// moves add up together toward m_TotalPlay.
    /// </summary>
    void OnButtonClick(GameObject _obj)
    {
        Debug.Log("Count  : "+m_clickCount);
        if (m_clickCount == 0)
        {
            m_state = GesturePhase.PLAY1_DONE;
        }

        if (m_clickCount == 1)
        {
            m_state = GesturePhase.PLAY2_DONE;
        }
        m_playCount++;
        m_clickCount++;
    }

    /// <summary>
    /// Replays the hint for the configured direction and enables only the input names that gesture
    /// uses, recording a move for it in m_aminMove (UP records none). LEFT, DOWN_DOWN, RIGTH_LEFT
    /// and UP do this only when m_swipArrow is set; TAP_2FINGER only when m_ftueTap is set.
    /// </summary>
    void OnSetGesturePlay()
    {
        m_GTime = 0f;
        switch (_dirction)
        {
            case SWIP_ARROW_DIRCTION.LEFT:
            case SWIP_ARROW_DIRCTION.DOWN_DOWN:
            case SWIP_ARROW_DIRCTION.RIGTH_LEFT:
            case SWIP_ARROW_DIRCTION.UP:
            if (m_swipArrow != null)
            {
                m_swipArrow.SetState(_dirction);
                    if (_dirction == SWIP_ARROW_DIRCTION.LEFT)
                    {
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button2_SwipeLeft");
                        m_aminMove = eAnimationMovesState.basicAttack_1;
                    }
                    else if (_dirction == SWIP_ARROW_DIRCTION.DOWN_DOWN)
                    {
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button5_SwipeDown");
                        m_aminMove = eAnimationMovesState.comboAttack_4;
                    }
                    if (_dirction == SWIP_ARROW_DIRCTION.RIGTH_LEFT)
                    {
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button2_SwipeLeft");
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button3_SwipeRight");
                        m_aminMove = eAnimationMovesState.comboAttack_5_ShortCinematic;
                    }
                    if (_dirction == SWIP_ARROW_DIRCTION.UP)
                    {
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button4_SwipeUp");
                    }
                }
            break;
            case SWIP_ARROW_DIRCTION.DOWN_LEFT:
                    m_swipArrow.SetState(SWIP_ARROW_DIRCTION.DOWN_LEFT);
                    m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button5_SwipeDown");
                    m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button3_SwipeRight");
                    m_aminMove = eAnimationMovesState.comboAttack_10;
                break;
            case SWIP_ARROW_DIRCTION.TAP_2FINGER:
            if (m_ftueTap != null)
            {
                m_ftueTap.SetState(_dirction);
                    if (_dirction == SWIP_ARROW_DIRCTION.TAP_2FINGER)
                    {
                        m_inGameFtue.LvlController.P1Controller.MyInputController.EnableInput("P1Button8_TwoFingerHold");
                        m_aminMove = eAnimationMovesState.blockingHighHit;
                    }
                }
            break;
        }
    }

    /// <summary>
    /// Receives each recognized gesture. Reports are dropped while the object is inactive or for
    /// another direction. A finished swipe or tap hint while the gesture is awaited moves to
    /// PLAY1_DONE; in PLAY2 only a move not yet counted moves to PLAY2_DONE. Once PLAY1_DONE is
    /// set, the same report cannot also pass the PLAY2 check.
    /// </summary>
    public void CompleteGestureInput(SWIP_ARROW_DIRCTION _dir, eAnimationMovesState _move, int _index)
    {
        if(!gameObject.activeSelf)
        {
            return;
        }

        if(_dir!=_dirction)
        {
            return;
        }

      if ( m_swipArrow!=null && m_swipArrow.IsFinish && GestureNotDone)
        {
            m_state = GesturePhase.PLAY1_DONE;
            m_animIndex = _index;
            // The texture animation plays only when this move has not been counted before.
            if(OnCheckAttackList(_move))
            {
               m_messageWithTexture.Play(m_animIndex);
            }
        }

        if(m_ftueTap!=null && m_ftueTap.IsFinish && GestureNotDone)
        {
            // The two-finger tap always uses animation 2, whatever _index was passed.
            m_animIndex = 2;
            m_state = GesturePhase.PLAY1_DONE;
            AnalyticsEventHandler.FtueBlock();
            
        }

        if(m_state == GesturePhase.PLAY2)
        {
            m_animIndex = _index;
           if(OnCheckAttackList(_move))
           {
            m_state = GesturePhase.PLAY2_DONE;
           }
        }
    }

    /// <summary>
    /// Returns true only the first time a listed move is reported; that call marks it performed,
    /// raises m_playCount and sends analytics. Unlisted or repeated moves return false. For LEFT, a
    /// first basicAttack_2 with m_playCount 0 sends "Light1", "Swipe" and "basicAttack_2".
    /// </summary>
    private bool OnCheckAttackList(eAnimationMovesState _move)
    {
        bool _isPerform = false;
        if (m_AttlackList!=null && m_AttlackList.ContainsKey(_move))
        {
            _isPerform = m_AttlackList[_move].m_isPerformed;
            if(_isPerform==false)
            {
                m_playCount++;
                m_AttlackList[_move].m_isPerformed = true;
                _isPerform =  true;
                FtueAttackList _att = m_AttlackList[_move];
                AnalyticsEventHandler.FtueTripple(_att.m_param.ToString()+m_playCount.ToString(), _att.m_param2.ToString(), _move.ToString());
            }
            else
            {
                _isPerform = false; 
            }
        }
        return _isPerform;
    }

    /// <summary>
    /// Rebuilds the accepted-move list for one direction and sets the manager's basic-attack flag
    /// only for LEFT. Directions without a case get an empty list, so OnCheckAttackList accepts no
    /// move for them.
    /// </summary>
    private void AddToAttackList(SWIP_ARROW_DIRCTION a_dirction)
    {
        m_inGameFtue.ISBasicAttackTutorial = false;
        m_AttlackList.Clear();
        switch (a_dirction)
        {
            case SWIP_ARROW_DIRCTION.LEFT:
            m_AttlackList.Add(eAnimationMovesState.basicAttack_1, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Light, FtueAttackList.eRgaAttackNames.Swipe));
            m_AttlackList.Add(eAnimationMovesState.basicAttack_2, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Light, FtueAttackList.eRgaAttackNames.Swipe));
            m_AttlackList.Add(eAnimationMovesState.basicAttack_3, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Light, FtueAttackList.eRgaAttackNames.Swipe));
            m_AttlackList.Add(eAnimationMovesState.basicAttack_4, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Light, FtueAttackList.eRgaAttackNames.Swipe));
            m_AttlackList.Add(eAnimationMovesState.basicAttack_6, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Light, FtueAttackList.eRgaAttackNames.Tap));
            m_inGameFtue.ISBasicAttackTutorial = true;
            // The round count comes from a plugin variable parsed to an integer, read once here
            // during Start.
            m_TotalPlay = Utility.ParseStrToInt(RGPlugins.PluginsManager.GetVariableValue("ftueLightAttCount"), 0);
            break;

            case SWIP_ARROW_DIRCTION.DOWN_DOWN:
            m_AttlackList.Add(eAnimationMovesState.comboAttack_4, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Medium, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_1, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Medium, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_2, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Medium, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_3, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Medium, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_9, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Medium,FtueAttackList.eRgaAttackNames.TapTwice));
            m_TotalPlay = Utility.ParseStrToInt(RGPlugins.PluginsManager.GetVariableValue("ftueMedAttCount"), 0);
            break;

            case SWIP_ARROW_DIRCTION.RIGTH_LEFT:
            m_AttlackList.Add(eAnimationMovesState.comboAttack_6_Projectile, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Heavy, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_5_ShortCinematic, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Heavy,FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_7_CinematicBite, new FtueAttackList(false, FtueAttackList.eRgaAttackNames.Heavy,FtueAttackList.eRgaAttackNames.SwipTwice));
            m_AttlackList.Add(eAnimationMovesState.comboAttack_8_KnockDown, new FtueAttackList(false,FtueAttackList.eRgaAttackNames.Heavy, FtueAttackList.eRgaAttackNames.SwipTwice));
            m_TotalPlay = Utility.ParseStrToInt(RGPlugins.PluginsManager.GetVariableValue("ftueHeavyAttCount"), 0);
            break;
        }
    }
}
