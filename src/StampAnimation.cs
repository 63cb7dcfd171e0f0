/*
 * Plays a position tween and a scale tween together. Awake saves their from, to and duration
 * values. ResetAnimation restores those saved values, re-enables both tweens from the start and
 * applies the base class's easing method. PlayForward restores the values before each run, but
 * PlayReverse plays back from wherever the tweens currently stand.
 */
using UnityEngine;

[RequireComponent(typeof(TweenPosition), typeof(TweenScale))]
public class StampAnimation : UIAnimationBase
{
    #region private data members
    Vector3 m_fromPos;
    Vector3 m_toPos;
    Vector3 m_fromScale;
    Vector3 m_toScale;

    float m_durationPos;
    float m_durationScale;
    #endregion

    #region public members

    [SerializeField]
    TweenPosition m_tweenPosition;
    [SerializeField]
    TweenScale m_tweenScale;
    #endregion

    void Awake()
    {
        // Saves the values as set in the Inspector, so ResetAnimation can undo any changes made to
        // the tweens later.
        m_fromPos = m_tweenPosition.from;
        m_toPos = m_tweenPosition.to;
        m_durationPos = m_tweenPosition.duration;

        m_fromScale = m_tweenScale.from;
        m_toScale = m_tweenScale.to;
        m_durationScale = m_tweenScale.duration;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
    void OnEnable()
    {
    }

    private void EnableAnimation()
    {
        m_tweenPosition.ResetToBeginning();
        m_tweenScale.ResetToBeginning();

        // The easing comes from m_tweenMethod on the base class, which overrides each tween's own
        // setting.
        m_tweenPosition.method = m_tweenMethod;
        m_tweenScale.method = m_tweenMethod;

        m_tweenPosition.enabled = true;
        m_tweenScale.enabled = true;
    }

    public void PlayForward()
    {
        ResetAnimation();

        m_tweenPosition.PlayForward();
        m_tweenScale.PlayForward();
    }

    public void PlayReverse()
    {
        m_tweenPosition.PlayReverse();
        m_tweenScale.PlayReverse();
    }

    public void ResetAnimation()
    {
        EnableAnimation();

        m_tweenPosition.from = m_fromPos;
        m_tweenPosition.to = m_toPos;
        m_tweenPosition.duration = m_durationPos;

        m_tweenScale.from = m_fromScale;
        m_tweenScale.to = m_toScale;
        m_tweenScale.duration = m_durationScale;
    }

    public void Reset()
    {
        
    }
}
