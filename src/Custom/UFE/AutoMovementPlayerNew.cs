/*
 * After IdleSet is raised, brings both characters to a target gap. While they are farther apart
 * than the target plus one frame of forward travel each, both are walked forward through their
 * input controllers. Inside that margin, both stop and split the remaining excess by direct
 * translation; in any other case they stop and IdleSet is cleared. The target is either the two
 * characters' average hit reach plus a pair-specific offset from an AutoMotionData asset, or an
 * explicit inspector value. Init must receive a level controller before Update does anything.
 */
using System.Collections.Generic;
using Custom.UFE;
using UnityEngine;

namespace Custom.UFE
{
    public class AutoMovementPlayerNew : MonoBehaviour
    {
        /// <summary>
        /// -1 means Init derives the target from hit reach and offsets; any other value is used as
        /// the target directly.
        /// </summary>
        public float                m_optimalSepration = -1;
        public AutoMotionData       m_autoMotionData = null;
        public bool                 m_isPlayerPriority = false;
        public bool                 m_isAIPriority = false;
        public bool                 m_isHighPrecisionEnabled = false;
        /// <summary>
        /// Defaults used when no AutoMotionData asset is assigned. Otherwise Init replaces them,
        /// using 0 for a pair the asset lacks.
        /// </summary>
        public float                m_separationOffsetP1 = 0.2f;
        public float                m_separationOffsetP2 = 0.2f;
        public List<CharacterStateMonitor.eCharacterStates> m_bannedPlayerStates = null;
        public List<CharacterStateMonitor.eCharacterStates> m_bannedAIStates = null;
        public bool                 m_useSameStatesForBoth = false;

        float               m_fSeparationAtRoundStart       = 0.0f;
        float               m_fTargetSeparation             = 0.0f;
        /// <summary>
        /// The target plus one frame of forward travel for each character. At or beyond this gap
        /// both walk; below it they may snap.
        /// </summary>
        float               m_fUFEMoveSeparationFar         = 0.0f;
        float               m_fP1OneFrameMove               = 0.0f;
        float               m_fP2OneFrameMove               = 0.0f;
        float               m_fIdleWaitTimer                = 0.0f;
        float               m_fIdleSetTimeStamp             = 0.0f;
        RalletecInputControllerPlayer1                m_objInputControllerP1          = null;
        RalletecInputControllerPlayer2                m_objInputControllerP2          = null;
        bool                m_bIsIdleSet                    = false;
        float               fMeanIdleWaitDuration           = 0.5f;
        bool                m_isPlayer1Moving               = false;
        bool                m_isPlayer2Moving               = false;
        UnityEngine.Transform      m_p1trans                = null;
        UnityEngine.Transform      m_p2trans                = null;
        ControlsScript             m_p1Control              = null;
        ControlsScript             m_p2Control              = null;
        LevelController            m_levelController        = null;
        float                      m_fSeparation            = 0;
        int                        m_moveCount              = 0;
        /// <summary>
        /// Threshold for ShouldPlayerMove's call counter.
        /// </summary>
        int                        m_moveFrameAdvantage     = 2;
        bool                       m_isInitialized          = false; 

        
        // Use this for initialization
        void Start()
        {
        }

        public void Init( LevelController _levelContoller )
        {
            // Without a level controller Init stops here, leaving the component uninitialized so
            // Update keeps returning early.
            if ( null == _levelContoller )
                return;
            m_levelController = _levelContoller;
            m_objInputControllerP1 = GameObject.Find("RalletecInputControllerPlayer1").GetComponent<RalletecInputControllerPlayer1>();
            m_objInputControllerP2 = GameObject.Find("RalletecInputControllerPlayer2").GetComponent<RalletecInputControllerPlayer2>();
            m_p1Control = m_levelController.P1Controller.gameObject.GetComponent<ControlsScript>();
            m_p2Control = m_levelController.P2Controller.gameObject.GetComponent<ControlsScript>();

            if ( null != m_autoMotionData )
            {
                m_separationOffsetP1 = m_autoMotionData.GetSeperationValueForZombie( m_levelController.P1Controller.MyZombieConfig.MyZombie.Key, m_levelController.P2Controller.MyZombieConfig.MyZombie.Key );
                m_separationOffsetP2 = m_autoMotionData.GetSeperationValueForZombie( m_levelController.P2Controller.MyZombieConfig.MyZombie.Key, m_levelController.P1Controller.MyZombieConfig.MyZombie.Key );
            }

            if ( m_optimalSepration == -1f )
            {
                // For example, reaches of 1.5 and 1.2 with offsets 0.2 and 0.5 give 2.7 plus 0.3,
                // a target of 3.0. The absolute difference makes the order of the two offsets
                // irrelevant.
                m_fTargetSeparation = m_p2Control.myInfo.physics.AvgHitReach + m_p1Control.myInfo.physics.AvgHitReach;
                m_fTargetSeparation += Mathf.Abs( m_separationOffsetP2 - m_separationOffsetP1 );
            }
            else
            {
                m_fTargetSeparation = m_optimalSepration;
            }

            // The distance one fixed step of forward speed covers after friction. For example,
            // speed 5, friction 10 and a 0.02 step give (5 - 0.2) × 0.02 = 0.096.
            m_fP1OneFrameMove = ( m_p1Control.myInfo.physics.moveForwardSpeed - m_p1Control.myInfo.physics.friction * Time.fixedDeltaTime ) * Time.fixedDeltaTime;
            m_fP2OneFrameMove = ( m_p2Control.myInfo.physics.moveForwardSpeed - m_p2Control.myInfo.physics.friction * Time.fixedDeltaTime ) * Time.fixedDeltaTime;
            // With both steps at 0.096 and a target of 3.0, this is 3.192.
            m_fUFEMoveSeparationFar = m_fTargetSeparation + m_fP1OneFrameMove + m_fP2OneFrameMove;

            // Both fields end up referring to the same list: the AI list when the player list is
            // empty, the player list otherwise.
            if ( m_useSameStatesForBoth )
            {
                if ( m_bannedPlayerStates.Count == 0 )
                {
                    m_bannedPlayerStates = m_bannedAIStates;
                }
                else
                    m_bannedAIStates = m_bannedPlayerStates;
            }
            m_isInitialized = true;
        }
        // Update is called once per frame
        void Update()
        {
            if ( !m_isInitialized )
                return;
            // If far, walk both. If inside the snap band with neither character in a ban state,
            // stop both and snap. Otherwise, including at or inside the target or during a ban
            // state, stop both and end the sequence.
            if ( IdleSet )
            {
                if ( IsFarAway() )
                {
                    MovePlayer();
                    MoveAI();
                }
                else if ( IsCharacterAtSnapRange() )
                {
                    StopAI();
                    StopPlayer();
                    // IdleSet stays true after a snap. The next frame's gap sits at the target,
                    // which the strict snap test excludes, so that frame normally takes the last
                    // branch and clears IdleSet.
                    SnapPlayersToTargetAtEnd();
                }
                else
                {
                    StopAI();
                    StopPlayer();
                    IdleSet = false;
                }
            }
        }


        void OnDestroy()
        {
            m_objInputControllerP1 = null;
            m_p1Control = null;
            m_p2Control = null;
        }

        /// <summary>
        /// Moves the player 1, when Player 2 goes into idle
        /// </summary>
        public bool IdleSet
        {
            get { return m_bIsIdleSet; }
            set
            {
                // Raising this starts the sequence in Update; Update clears it once the characters
                // are neither far apart nor in the snap band.
                m_bIsIdleSet = value;
                if ( m_bIsIdleSet )
                {
                    m_fIdleSetTimeStamp = Time.time;
                    m_fIdleWaitTimer = 0f;
                }
            }
        }

        /// <summary>
        /// Waits untill for the specified time for Player 1 to go into idle down
        /// </summary>
        void WaitForIdleTimerExpiry()
        {
            if ( m_fIdleWaitTimer > 0f )
            {
                m_fIdleWaitTimer -= Time.deltaTime;
            }
            else
            {
                IdleSet = false;
            }
        }

        public bool IsFarAway()
        {
            if ( m_p1trans == null )
                m_p1trans = m_p1Control.transform.GetChild( 0 );

            if ( m_p2trans == null )
                m_p2trans = m_p2Control.transform.GetChild( 0 );

            // The gap is signed, player 2's X minus player 1's. With player 1 on the right it is
            // negative and never counts as far.
            m_fSeparation = m_p2trans.position.x - m_p1trans.position.x;
            if ( m_fSeparation >= m_fUFEMoveSeparationFar )
            {
                return true;
            }
            return false;
        }
        bool CanPlayer1Move()
        {
            // Player 1 may walk from idle, block pose or movement, but not while player 2 is in a
            // reaction-type state; an action by player 2 does not stop it.
            if ( m_p1Control.IsInIdle() || m_p1Control.IsInBlockPose() || m_p1Control.IsInMovement() )
            {
                if ( !IsPlayer2InMotionBanState( false ) )
                    return true;
                return false;
            }
            return false;
        }

        bool CanAIMove()
        {
            if ( m_p2Control.IsInIdle() || m_p2Control.IsInBlockPose() || m_p2Control.IsInMovement() )
            {
                if ( !IsPlayer1InMotionBanState( false ) )
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Counts calls and returns true once the count reaches m_moveFrameAdvantage, then
        /// restarts; with 2 the results repeat false, false, true.
        /// </summary>
        bool ShouldPlayerMove()
        {
            if ( m_moveCount >= m_moveFrameAdvantage )
            {
                m_moveCount = 0;
                return true;
            }
            m_moveCount++;
            return false;
        }

        void MovePlayer()
        {
            if ( CanPlayer1Move() )
            {
                // This flag is what IsPlayerWalking reports for player 1.
                m_isPlayer1Moving = true;
                m_objInputControllerP1.OnPlayerMoveForwardInput( true );
            }
        }

        void MoveAI()
        {
            if ( CanAIMove() )
            {
                m_isPlayer2Moving = true;
                m_objInputControllerP2.OnAIMoveFwd();
            }
        }

        public bool IsCharacterAtSnapRange()
        {
            if ( m_p1trans == null )
                m_p1trans = m_p1Control.transform.GetChild( 0 );

            if ( m_p2trans == null )
                m_p2trans = m_p2Control.transform.GetChild( 0 );

            // Here any action by either character, as well as any reaction-type state, rules out
            // snapping.
            if ( IsPlayer1InMotionBanState( true ) || IsPlayer2InMotionBanState( true ) )
            {
                return false;
            }

            m_fSeparation = m_p2trans.position.x - m_p1trans.position.x;
            // The upper bound is exclusive where IsFarAway's is inclusive, so the far band and the
            // snap band meet without overlap.
            if ( m_fSeparation > m_fTargetSeparation && m_fSeparation < m_fUFEMoveSeparationFar )
            {
                return true;
            }
            return false;
        }

        void SnapPlayersToTargetAtEnd()
        {
            m_fSeparation = m_p2trans.position.x - m_p1trans.position.x;
            // Each character covers half the excess; a gap of 3.1 against a target of 3.0 moves
            // each by 0.05. The direction of each shift comes from that character's mirror sign.
            float distanceToMove = ( m_fSeparation - m_fTargetSeparation ) / 2;

            // Translating the parent moves the whole character object, not only the child used for
            // measuring.
            m_p1trans.parent.transform.Translate( -m_p1Control.mirror * distanceToMove, 0, 0 );
            m_p2trans.parent.transform.Translate( -m_p2Control.mirror * distanceToMove, 0, 0 );
        }

        public void ForceSetCharactersAtTargetSeparation()
        {
            m_p1Control.ResetCharacterPositionToControlObject();
            // Needs the child transforms cached by IsFarAway or IsCharacterAtSnapRange. Places
            // player 1's parent exactly the target distance to the left of player 2's along X,
            // with Y and Z taken from player 2.
            m_p1trans.parent.transform.position = m_p2trans.parent.position - new Vector3( m_fTargetSeparation, 0f );
        }

        void StopPlayer()
        {
            // Player 1's forward input is released and its forces cleared unconditionally, whereas
            // StopAI acts only if player 2 was walked here.
            m_objInputControllerP1.OnPlayerMoveForwardInput( false );
            m_isPlayer1Moving = false;
            m_p1Control.MyCharacterController.MyPhysicsScript.ResetForces( true, true );
        }

        void StopAI()
        {
            if ( !m_isPlayer2Moving )
                return;
            m_objInputControllerP2.OnAIIdle();
            m_isPlayer2Moving = false;
            m_p2Control.MyCharacterController.MyPhysicsScript.ResetForces( true, true );
        }

        /// <summary>
        /// With a_BanAction true, any action also counts as banned. With false, only reaction,
        /// falling, get-up, cinematic-combo reaction, special-move reaction and undefined states
        /// count.
        /// </summary>
        bool IsPlayer1InMotionBanState( bool a_BanAction )
        {
            if ( a_BanAction )
            {
                if ( m_p1Control.IsInAction() )
                    return true;

                if ( m_p1Control.IsInReaction() || m_p1Control.IsInFalling() || m_p1Control.IsInGetUpAnimation()
                   || m_p1Control.IsInCinematicComboReaction() || m_p1Control.IsInSpecialMoveReaction() || m_p1Control.IsInUndefinedState() )
                    return true;
                return false;
            }
            else
            {
                if ( m_p1Control.IsInReaction() || m_p1Control.IsInFalling() || m_p1Control.IsInGetUpAnimation()
                || m_p1Control.IsInCinematicComboReaction() || m_p1Control.IsInSpecialMoveReaction() || m_p1Control.IsInUndefinedState() )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Applies the same rules as the player 1 check, to player 2.
        /// </summary>
        bool IsPlayer2InMotionBanState( bool a_BanAction )
        {
            if ( a_BanAction )
            {
                if ( m_p2Control.IsInAction() )
                    return true;

                if ( m_p2Control.IsInReaction() || m_p2Control.IsInFalling() || m_p2Control.IsInGetUpAnimation()
                    || m_p2Control.IsInCinematicComboReaction() || m_p2Control.IsInSpecialMoveReaction() || m_p2Control.IsInUndefinedState() )
                    return true;
                return false;
            }
            else
            {
                if ( m_p2Control.IsInReaction() || m_p2Control.IsInFalling() || m_p2Control.IsInGetUpAnimation()
                || m_p2Control.IsInCinematicComboReaction() || m_p2Control.IsInSpecialMoveReaction() || m_p2Control.IsInUndefinedState() )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Reports the flags that MovePlayer and MoveAI set and that StopPlayer and StopAI clear.
        /// </summary>
        public bool IsPlayerWalking( Player _type )
        {
            if ( Player.Player1 == _type )
                return m_isPlayer1Moving;
            else
                return m_isPlayer2Moving;
        }

        public float DistanceBetweenPlayers()
        {
            return 0f;
        }

        public bool CanPlayerWalk()
        {
            return false;
        }
    }
}
