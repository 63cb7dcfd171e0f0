/*
 * Drives the second player's character from high-level AI choices. A caller picks an eAIMoveState
 * through SetPlayerState, which turns it into a queue of low-level eMoves. Update then sends that
 * queue, at most one move per frame, to the player-2 input controller as simulated taps, swipes,
 * holds and special presses. Before each send, IsStateTransitionAllowed checks whether the
 * character is free and, for the last move of a combo or special, where the current move is in its
 * active frames. A special first waits for the character to reach Idle, then counts as running
 * until a special-completion event fires. Init must run before the first Update, because Update
 * reads the queue and brain that Init sets up.
 */
using UnityEngine;
using System.Collections;
using Custom.UFE;
using System;
using System.Collections.Generic;

public class AIOutputHandler : MonoBehaviour
{
    /// <summary>
    /// SetPlayerState queues moves for BASIC_ATTACK, the three combos and the three specials. BLOCK
    /// is kept alive by Update re-pressing the hold each frame. IDLE, TAUNT, DUCK and NONE queue
    /// nothing.
    /// </summary>
    public enum eAIMoveState
    {
        NONE,
        IDLE,
        TAUNT,
        BLOCK,
        DUCK,
        BASIC_ATTACK,
        COMBO_1,
        COMBO_2,
        COMBO_3,
        SP1,
        SP2,
        SP3,
    }

    /// <summary>
    /// DoMove maps every value except NONE to a call on the player-2 input controller.
    /// DoBasicAttack relies on the numeric order TAP=1 through UPS=5.
    /// </summary>
    public enum eMoves
    {
        NONE,
        TAP,
        LEFTS,
        RIGHTS,
        DOWNS,
        UPS,
        BLOCK,
        DUCK,
        SP,
    }

    private RalletecInputControllerPlayer2 m_aiController                      = null;
    public  eAIMoveState                m_currMove                          = eAIMoveState.IDLE;
    public  Queue<eMoves>               m_moveBuffer                        = null;
    /// <summary>
    /// False from the moment an SP move is sent until OnSPOver runs on a completion event;
    /// IsPreviosStateComplete reports false meanwhile.
    /// </summary>
    private bool m_isSpecialEnded                                           = true;
    private MoveInfo m_playerMoveInfo                                       = null; 
    private MoveInfo m_aiMoveInfo                                           = null;
    private Brain m_brain                                                   = null;
    /// <summary>
    /// Set by ForcePlayerToIdle; while true, Update sends nothing until the character's state
    /// monitor reports Idle.
    /// </summary>
    private bool m_isWaitingForIdle                                         = false;
    /// <summary>
    /// Set by every DoMove and cleared only by SetPlayerState, ForceDoBasicMove and ResetAI. After
    /// one move, the idle shortcut in IsStateTransitionAllowed stays closed until a new state is
    /// chosen.
    /// </summary>
    private bool m_isInMove                                                 = false;
    private List<ComboInfo> m_comboClass1                                   = null;
    private List<ComboInfo> m_comboClass2                                   = null;
    private List<ComboInfo> m_comboClass3                                   = null;

    #region PublicMethods
    // This method will be used to initlaize AI output controller
    public void Init(Brain _brain)
    {
        m_brain = _brain;
        m_moveBuffer = new Queue<eMoves>();
        m_aiController = GameObject.Find("RalletecInputControllerPlayer2").GetComponent<RalletecInputControllerPlayer2>();
        // All three special-completion events share one handler, so the end of any special clears
        // the running flag.
        m_brain.LvlController.P2Controller.MyControlScript.InGameEvtMgr.m_SpecialMove1Completed += OnSPOver;
        m_brain.LvlController.P2Controller.MyControlScript.InGameEvtMgr.m_SpecialMove2Completed += OnSPOver;
        m_brain.LvlController.P2Controller.MyControlScript.InGameEvtMgr.m_SpecialMove3Completed += OnSPOver;

        GenerateComboInfo();
    }

    /// <summary>
    /// Class 1 pairs the same swipe twice. Class 2 pairs opposite swipes, plus a double tap. Class
    /// 3 is filled only when the player-2 zombie type is BRUTE, STALKER or MAULER, with the same
    /// five pairs for each.
    /// </summary>
    private void GenerateComboInfo()
    {
        //Lists.
        m_comboClass1 = new List<ComboInfo>();
        m_comboClass2 = new List<ComboInfo>();
        m_comboClass3 = new List<ComboInfo>();

        m_comboClass1.Add( CreateCombo( eMoves.LEFTS,  eMoves.LEFTS  ) );
        m_comboClass1.Add( CreateCombo( eMoves.RIGHTS, eMoves.RIGHTS ) );
        m_comboClass1.Add( CreateCombo( eMoves.DOWNS,  eMoves.DOWNS  ) );
        m_comboClass1.Add( CreateCombo( eMoves.UPS,    eMoves.UPS    ) );

        m_comboClass2.Add( CreateCombo( eMoves.LEFTS,  eMoves.RIGHTS ) );
        m_comboClass2.Add( CreateCombo( eMoves.RIGHTS, eMoves.LEFTS  ) );
        m_comboClass2.Add( CreateCombo( eMoves.DOWNS,  eMoves.UPS    ) );
        m_comboClass2.Add( CreateCombo( eMoves.UPS,    eMoves.DOWNS  ) );
        m_comboClass2.Add( CreateCombo( eMoves.TAP,    eMoves.TAP ) );

        if ( m_brain.LvlController.P2Controller.MyZombieConfig.MyZombie.Type == SecureData.eZombieType.BRUTE )
        {
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS,  eMoves.DOWNS ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS,  eMoves.UPS   ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS,  eMoves.TAP   ) );
            m_comboClass3.Add( CreateCombo( eMoves.UPS,     eMoves.RIGHTS) );
            m_comboClass3.Add( CreateCombo( eMoves.LEFTS,   eMoves.TAP   ) );
        }
        if ( m_brain.LvlController.P2Controller.MyZombieConfig.MyZombie.Type == SecureData.eZombieType.STALKER )
        {
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.DOWNS ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.UPS   ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.TAP   ) );
            m_comboClass3.Add( CreateCombo( eMoves.UPS,    eMoves.RIGHTS) );
            m_comboClass3.Add( CreateCombo( eMoves.LEFTS,  eMoves.TAP   ) );
        }
        if ( m_brain.LvlController.P2Controller.MyZombieConfig.MyZombie.Type == SecureData.eZombieType.MAULER )
        {
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.DOWNS ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.UPS   ) );
            m_comboClass3.Add( CreateCombo( eMoves.RIGHTS, eMoves.TAP   ) );
            m_comboClass3.Add( CreateCombo( eMoves.UPS,    eMoves.RIGHTS) );
            m_comboClass3.Add( CreateCombo( eMoves.LEFTS,  eMoves.TAP   ) );
        }
    }

    /// <summary>
    /// Builds a two-move sequence; the DoCombo methods enqueue its moves in this order.
    /// </summary>
    private ComboInfo CreateCombo( eMoves _first, eMoves _second )
    {
        ComboInfo p_Combo = new ComboInfo();
        p_Combo.m_movesForCombo.Add( _first );
        p_Combo.m_movesForCombo.Add( _second );
        return p_Combo;
    }

    // Method to calculate things before we reset Zombie during Special
    public void ForcePlayerToIdle()
    {
        // Dropping pending moves and raising the wait flag makes Update hold every later move
        // until the character is back in Idle.
        m_moveBuffer.Clear();
        m_isWaitingForIdle = true;
    }

    public eAIMoveState GetEnumForString( string _state )
    {
        // Matches by exact, case-sensitive enum name; any string with no match, null included,
        // yields NONE.
        foreach ( eAIMoveState state in Enum.GetValues( typeof( eAIMoveState ) ) )
        {
            if ( _state == Enum.GetName( typeof( eAIMoveState ), state ) )
                return state;
        }
        return eAIMoveState.NONE;
    }

    public string GetStringForEnum( eAIMoveState _state )
    {
       // Enum.GetName returns null when _state is not a defined member.
       return Enum.GetName( typeof( eAIMoveState ), _state );
    }

    public void SetPlayerState( eAIMoveState _state )
    {
        // Moves still queued from the previous state are discarded, and the in-move flag is reset
        // so the next move can start from idle.
        m_moveBuffer.Clear();
        m_isInMove = false;

        switch ( _state )
        {
            case eAIMoveState.IDLE:
                break;
            case eAIMoveState.TAUNT:
                break;
            case eAIMoveState.BLOCK:
                break;
            case eAIMoveState.BASIC_ATTACK:
                DoBasicAttack();
                break;
            case eAIMoveState.COMBO_1:
                DoCombo1();
                break;
            case eAIMoveState.COMBO_2:
                DoCombo2();
                break;
            case eAIMoveState.COMBO_3:
                DoCombo3();
                break;
            case eAIMoveState.SP1:
            case eAIMoveState.SP2:
            case eAIMoveState.SP3:
                DoSpecial();
                break;
            default:
                break;
        }

        // Assigned after the queueing calls. SPMove reads m_currMove only when the SP entry is
        // dequeued in a later Update, and by then it holds SP1, SP2 or SP3.
        m_currMove = _state;
    }

    public void ForceDoBasicMove(eMoves _move)
    {
        // Sends the move at once, skipping the queue, the idle wait and IsStateTransitionAllowed.
        m_currMove = eAIMoveState.BASIC_ATTACK;
        m_moveBuffer.Clear();
        m_isInMove = false;
        DoMove( _move );
    }

    public bool IsPreviosStateComplete()
    {
        // False while moves remain queued or while a sent special has not yet signalled
        // completion.
        if ( m_moveBuffer.Count > 0 || !IsSpecialOver() )
            return false;
        return true;
    }


    #endregion PublicMehtods

    #region PrivateMethods

    private void DoBasicAttack()
    {
        // Random.Range on ints excludes the maximum, so the value runs from 0 to 99. Each move's
        // threshold is its enum value times 20: 0-19 gives TAP, 20-39 LEFTS, 40-59 RIGHTS, 60-79
        // DOWNS and 80-99 UPS. For example, 47 passes 20 and 40 but 47-60 is negative, so RIGHTS.
        // BLOCK and DUCK are never reached, because UPS at 100 already catches every value.
        int p_RandomVar = UnityEngine.Random.Range( 0, 100 );
        foreach ( eMoves move in Enum.GetValues( typeof( eMoves ) ) )
        {
            if ( move == eMoves.NONE || move == eMoves.SP )
                continue;

            if ( p_RandomVar - ( int )move * 20 < 0 )
            {
                m_moveBuffer.Enqueue( move );
                break;
            }
        }
    }

    private void DoCombo1()
    {
        // Picks one combo from the class with equal chance and queues its moves in order; Update
        // then sends them one per allowed frame.
        ComboInfo p_ComboInfo = m_comboClass1[ UnityEngine.Random.Range( 0, m_comboClass1.Count ) ];
        for ( int i = 0; i < p_ComboInfo.m_movesForCombo.Count; i++ )
        {
            m_moveBuffer.Enqueue( p_ComboInfo.m_movesForCombo[ i ] );
        }
    }

    private void DoCombo2()
    {
        ComboInfo p_ComboInfo = m_comboClass2[ UnityEngine.Random.Range( 0, m_comboClass2.Count ) ];
        for ( int i = 0; i < p_ComboInfo.m_movesForCombo.Count; i++ )
        {
            m_moveBuffer.Enqueue( p_ComboInfo.m_movesForCombo[ i ] );
        }
    }

    private void DoCombo3()
    {
        ComboInfo p_ComboInfo = m_comboClass3[ UnityEngine.Random.Range( 0, m_comboClass3.Count ) ];
        for ( int i = 0; i < p_ComboInfo.m_movesForCombo.Count; i++ )
        {
            m_moveBuffer.Enqueue( p_ComboInfo.m_movesForCombo[ i ] );
        }
    }

    private void DoSpecial()
    {
        // Clearing the queue before adding SP leaves the special as the only pending move, and the
        // idle wait holds it until the character is in Idle.
        ForcePlayerToIdle();
        m_moveBuffer.Enqueue( eMoves.SP );
    }

    private void DoMove( eMoves _moveToDo )
    {
        // Marked before the call, so IsStateTransitionAllowed stops treating the character as free
        // even while its state still reads idle.
        m_isInMove = true;
        switch ( _moveToDo )
        {
            case eMoves.TAP:
                m_aiController.OnAITap();
                break;
            case eMoves.UPS:
                m_aiController.OnAISwipeUp();
                break;
            case eMoves.DOWNS:
                m_aiController.OnAISwipeDown();
                break;
            case eMoves.LEFTS:
                m_aiController.OnAISwipeLeft();
                break;
            case eMoves.RIGHTS:
                m_aiController.OnAISwipeRight();
                break;
            case eMoves.BLOCK:
                m_aiController.OnAITwoFingerHold();
                break;
            case eMoves.DUCK:
                m_aiController.OnAIDoubleSwipeDown();
                break;
            case eMoves.SP:
                // The special to press comes from the current high-level state, not from the
                // queued entry.
                SPMove( m_currMove );
                break;
            default:
                break;
        }
    }

    private void SPMove( eAIMoveState _sp )
    {
        switch ( _sp )
        {
            case eAIMoveState.SP1:
                m_aiController.OnAISpecial1Press();
                break;
            case eAIMoveState.SP2:
                m_aiController.OnAISpecial2Press();
                break;
            case eAIMoveState.SP3:
                m_aiController.OnAISpecial3Press();
                break;
            default:
                break;
        }
        m_brain.LvlController.VoiceOverHandler.FireVo( eVOType.HURTTAUNTFIGHT3 );
        m_isSpecialEnded = false;
    }

    #endregion PrivateMethods

    #region UnityLifecyleMethods

    void Start()
    {

    }

    void Update()
    {
        // Blocking is refreshed every frame, before the idle wait, so the hold continues even
        // while moves are held back.
        if ( m_currMove == eAIMoveState.BLOCK )
        {
            StayInBlock();
        }

        if ( m_isWaitingForIdle )
        {
            // Returning here pauses all sending, queued specials included, until Idle is reached.
            if ( m_brain.LvlController.P2Controller.MyStateMonitor.CurrState == CharacterStateMonitor.eCharacterStates.Idle )
            {
                m_isWaitingForIdle = false;
            }
            else
            {
                return;
            }
        }

        if ( m_moveBuffer.Count > 0 )
        {
            if ( IsStateTransitionAllowed() )
            {
                // Any held block is released before the next move; this also turns a BLOCK state
                // back into IDLE.
                RemoveBlock();
                DoMove( m_moveBuffer.Dequeue() );
            }
        }
    }

    void OnDestroy()
    {
    }
    #endregion UnityLifecyleMethods

    #region SpecialMethods
    /// <summary>
    /// Checks run in order and the first one that decides wins. A free idle character, a
    /// basic-attack or block state, or more than one move still queued each allow the send at once.
    /// Only the last move of a combo or special is timed: it waits until the current frame lies
    /// strictly between the first frame link's begin and end, so with begin 5 and end 12, frames 6
    /// to 11 pass.
    /// </summary>
    private bool IsStateTransitionAllowed()
    {
        if ( m_brain.LvlController.P2Controller.MyControlScript.IsInIdle() && !m_isInMove )
            return true;

        if ( m_currMove == eAIMoveState.BASIC_ATTACK || m_currMove == eAIMoveState.BLOCK )
            return true;

        if ( m_moveBuffer.Count != 1 )
            return true;

        // GetCurrentMoveInfo falls back to this cache when the character has no current move. The
        // cache therefore keeps the last move seen and is null only if none has been seen.
        if ( m_aiMoveInfo != GetCurrentMoveInfo( Player.Player2 ) )
            m_aiMoveInfo = GetCurrentMoveInfo( Player.Player2 );

        if ( m_aiMoveInfo == null )
        {
            // With no move information, the remaining move is dropped instead of being kept
            // waiting.
            m_moveBuffer.Clear();
            return false;
        }

        // A move with no frame links puts no timing limit on the follow-up.
        if ( m_aiMoveInfo.frameLinks.Length == 0 )
            return true;

        if ( m_aiMoveInfo.currentFrame > m_aiMoveInfo.frameLinks[ 0 ].activeFramesBegins
        && m_aiMoveInfo.currentFrame < m_aiMoveInfo.frameLinks[ 0 ].activeFramesEnds )
            return true;

        return false;
    }

    public bool IsWalking()
    {
        // True when either character is being walked by the auto-movement controller.
        return ( m_brain.LvlController.AutoMovementController.IsPlayerWalking( Player.Player2 ) || m_brain.LvlController.AutoMovementController.IsPlayerWalking( Player.Player1 ) );
    }

    public void ResetAI()
    {
        // Returns the handler to a neutral state: queue empty, IDLE, block released and every
        // progress flag cleared, including a special still marked as running.
        m_moveBuffer.Clear();
        SetPlayerState( eAIMoveState.IDLE );
        RemoveBlock();
        m_isSpecialEnded = true;
        m_isInMove = false;
        m_isWaitingForIdle = false;
    }

    private void StayInBlock()
    {
        m_aiController.OnAITwoFingerHold();
    }

    /// <summary>
    /// Always sends a block release, then drops a BLOCK state to IDLE so Update stops re-pressing
    /// the hold.
    /// </summary>
    public void RemoveBlock()
    {
        m_aiController.OnAIBlockRelease();
        if ( m_currMove == eAIMoveState.BLOCK )
        {
            m_currMove = eAIMoveState.IDLE;
        }
    }

    private bool IsSpecialOver()
    {
        return m_isSpecialEnded;
    }

    private void OnSPOver()
    {
        m_isSpecialEnded = true;
    }

    /// <summary>
    /// Returns the chosen player's current move, or the cached player-2 move info when that player
    /// has none.
    /// </summary>
    private MoveInfo GetCurrentMoveInfo( Player _type )
    {
        if ( Player.Player1 == _type )
        {
            if ( m_brain.LvlController.P1Controller.MyControlScript.currentMove != null )
            {
                return m_brain.LvlController.P1Controller.MyControlScript.currentMove;
            }
                return m_aiMoveInfo;
        }
        else
        {
            if ( m_brain.LvlController.P2Controller.MyControlScript.currentMove != null )
            {
                return m_brain.LvlController.P2Controller.MyControlScript.currentMove;
            }
                return m_aiMoveInfo;
        }
    }
    #endregion SpecialMethods

}
/// <summary>
/// An ordered list of moves that is queued as one combo.
/// </summary>
public class ComboInfo
{
    public List<AIOutputHandler.eMoves> m_movesForCombo = null;

    public ComboInfo()
    {
        m_movesForCombo = new List<AIOutputHandler.eMoves>();
    }

    ~ComboInfo()
    {
        m_movesForCombo.Clear();
        m_movesForCombo = null;
    }
}
