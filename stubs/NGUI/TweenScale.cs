// Stands in for NGUI (Tasharen): TweenScale, which tweens its object's local scale.
using UnityEngine;

/// <summary>Tweens the local scale from 'from' to 'to'.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    /// <summary>The local scale.</summary>
    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        value = from * (1f - a_factor) + to * a_factor;
    }

    public override void SetStartToCurrentValue() { from = value; }

    public override void SetEndToCurrentValue() { to = value; }
}
