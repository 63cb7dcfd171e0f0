// Stands in for the fighting engine: a fighter's physics, reduced to walking along the floor at the
// character's speed less its friction, on the fixed step.
using UnityEngine;

namespace Custom.UFE
{
    public class PhysicsScript : MonoBehaviour
    {
        ControlsScript m_controls;
        int m_walkDirection;

        /// <summary>Whether the fighter is walking.</summary>
        public bool IsMoving
        {
            get { return m_walkDirection != 0; }
        }

        internal void Init(ControlsScript a_controls)
        {
            m_controls = a_controls;
        }

        /// <summary>Walks forward (1), back (-1) or stops (0).</summary>
        internal void Walk(int a_direction)
        {
            m_walkDirection = a_direction;
        }

        /// <summary>Stops every horizontal and vertical force.</summary>
        public void ResetForces(bool a_resetX, bool a_resetY)
        {
            if (a_resetX)
            {
                m_walkDirection = 0;
            }
        }

        void FixedUpdate()
        {
            if (m_walkDirection == 0 || m_controls.currentMove != null)
            {
                return;
            }
            PhysicsData l_physics = m_controls.myInfo.physics;
            float l_speed = m_walkDirection > 0 ? l_physics.moveForwardSpeed : l_physics.moveBackSpeed;
            float l_step = (l_speed - l_physics.friction * Time.fixedDeltaTime) * Time.fixedDeltaTime;
            transform.Translate(-m_controls.mirror * m_walkDirection * l_step, 0f, 0f);
        }
    }
}
