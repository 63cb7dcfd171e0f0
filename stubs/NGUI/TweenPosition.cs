// Stands in for NGUI (Tasharen): TweenPosition, which tweens its object's local position.
using UnityEngine;

/// <summary>Tweens the local position from 'from' to 'to'.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>The local position.</summary>
    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        value = from * (1f - a_factor) + to * a_factor;
    }

    public override void SetStartToCurrentValue() { from = value; }

    public override void SetEndToCurrentValue() { to = value; }
}
