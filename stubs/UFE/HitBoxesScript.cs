// Stands in for the fighting engine: a fighter's hit boxes, reduced to the body part the last hit struck.
using UnityEngine;

namespace Custom.UFE
{
    public class HitBoxesScript : MonoBehaviour
    {
        HitBox m_strokeHitBox = new HitBox();
        ControlsScript m_controls;

        internal void Init(ControlsScript a_controls)
        {
            m_controls = a_controls;
        }

        /// <summary>The hit box the last hit struck.</summary>
        public HitBox getStrokeHitBox()
        {
            return m_strokeHitBox;
        }

        /// <summary>The character's part of that name, or the character itself when it has none.</summary>
        public Transform getTransform(BodyPart a_bodyPart)
        {
            Transform l_part = m_controls.character.transform.FindChild(a_bodyPart.ToString());
            return l_part != null ? l_part : m_controls.character.transform;
        }

        internal void Strike(BodyPart a_bodyPart)
        {
            m_strokeHitBox.bodyPart = a_bodyPart;
        }
    }
}
