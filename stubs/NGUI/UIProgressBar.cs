// Stands in for NGUI (Tasharen): UIProgressBar. Nothing is drawn; it keeps its value.
using UnityEngine;

/// <summary>A bar showing a value from 0 to 1.</summary>
public class UIProgressBar : UIWidgetContainer
{
    [SerializeField]
    protected float mValue = 1f;

    /// <summary>The value shown, 0 to 1.</summary>
    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
