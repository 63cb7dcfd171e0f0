// Stands in for NGUI (Tasharen): TweenAlpha, which tweens the alpha of the widget or panel on its object (or the
// first one under it).
using UnityEngine;

/// <summary>Tweens an alpha from 'from' to 'to'.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;
    float mAlpha = 1f;

    /// <summary>The alpha of the widget or panel (kept here when there is none).</summary>
    public float value
    {
        get
        {
            if (mRect == null) mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
            return mRect != null ? mRect.alpha : mAlpha;
        }
        set
        {
            if (mRect == null) mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
            if (mRect != null) mRect.alpha = value;
            else mAlpha = value;
        }
    }

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        value = Mathf.Lerp(from, to, a_factor);
    }

    public override void SetStartToCurrentValue() { from = value; }

    public override void SetEndToCurrentValue() { to = value; }
}
