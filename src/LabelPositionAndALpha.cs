/*
 * Restarts both tweens from their start and plays them forward together.
 */
using UnityEngine;

public class LabelPositionAndALpha : MonoBehaviour {
    public TweenAlpha m_alphaAnim;
    public TweenPosition m_position;

    public void Play()
    {
        m_alphaAnim.ResetToBeginning();
        m_position.ResetToBeginning();

        m_alphaAnim.PlayForward();
        m_position.PlayForward();
    }
}
