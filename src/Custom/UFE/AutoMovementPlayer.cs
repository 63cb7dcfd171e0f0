/*
 * Walks player 1 toward player 2 until their distance falls to half the gap the round starts with.
 * Raising IdleSet pauses that walking for a short random interval. Update either counts down the
 * pause or steers player 1 by pressing or releasing its forward input; backward input is always
 * released. The component disables itself in Start, so it does nothing until other code enables
 * it.
 */
using Custom.UFE;
using UnityEngine;

namespace Custom.UFE
{
    public class AutoMovementPlayer : MonoBehaviour
    {
        float m_fSeparationAtRoundStart     = 0.0f;
        float m_fTargetSeparation           = 0.0f;
        float m_fIdleWaitTimer              = 0.0f;
        float m_fIdleSetTimeStamp           = 0.0f;
        RalletecInputControllerPlayer1                m_objInputControllerP1  = null;

        float fMeanIdleWaitDuration         = 0.5f;
        bool m_bIsIdleSet                   = false;

        
        // Use this for initialization
        void Start()
        {
            enabled = false;
            m_objInputControllerP1 = GameObject.Find("RalletecInputControllerPlayer1").GetComponent<RalletecInputControllerPlayer1>();
            m_p1Control = GameObject.Find("Player1").GetComponent<ControlsScript>();
            m_p2Control = GameObject.Find("Player2").GetComponent<ControlsScript>();

            // The target is half the configured starting X gap. For instance, with player 1 at -4
            // and player 2 at 4 the gap is 8, and player 1 walks until the distance is 4 or less.
            m_fSeparationAtRoundStart = UFE.config.roundOptions.p2XPosition - UFE.config.roundOptions.p1XPosition;
            m_fTargetSeparation = m_fSeparationAtRoundStart/2f;
        }

        // Update is called once per frame
        void Update()
        {
            if ( IdleSet )
            {
                WaitForIdleTimerExpiry();
            }            

            else
            {
                CheckSeparationAndMovePlayer1(); 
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
        UnityEngine.Transform m_p1trans = null;
        UnityEngine.Transform m_p2trans = null;
        ControlsScript m_p1Control = null;
        ControlsScript m_p2Control = null;
        float          m_fSeparation = 0;

        public bool IdleSet
        {
            get { return m_bIsIdleSet; }
            set
            {
                m_bIsIdleSet = value;
                if ( m_bIsIdleSet )
                {
                    m_fIdleSetTimeStamp = Time.time;
                    // The pause is 0.5 seconds plus or minus up to a quarter of that, so 0.375 to
                    // 0.625 seconds. Update counts it down and then clears IdleSet, which resumes
                    // walking.
                    m_fIdleWaitTimer = fMeanIdleWaitDuration + UnityEngine.Random.Range( -( fMeanIdleWaitDuration / 4f ), fMeanIdleWaitDuration / 4f );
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

        void CheckSeparationAndMovePlayer1()
        {
            if ( m_p1trans == null )
                m_p1trans = m_p1Control.transform.GetChild( 0 );

            if ( m_p2trans == null )
                m_p2trans = m_p2Control.transform.GetChild( 0 );

            // Distance is measured in 3D between each character's first child transform; the
            // transforms are cached on first use.
            m_fSeparation = Vector3.Distance( m_p1trans.position, m_p2trans.position );
            if ( ( m_p1Control.IsInMovement()  || m_p1Control.IsInIdle() )  )
            {
                // While player 2 is in a knockdown reaction, or player 1 is neither moving nor
                // idle, no input is changed, so the last forward state persists.
                if ( !m_p2Control.IsInKnockDownReaction() )
                {
                    if ( m_fSeparation > m_fTargetSeparation )
                    {
                        m_objInputControllerP1.OnPlayerMoveForwardInput( true );
                        m_objInputControllerP1.OnPlayerMoveBackwardInput( false );
                    }
                    else
                    {
                        m_objInputControllerP1.OnPlayerMoveForwardInput( false );
                        m_objInputControllerP1.OnPlayerMoveBackwardInput( false );
                    }
                }
            }
        }
    }
}
