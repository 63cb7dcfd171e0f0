// Stands in for NGUI (Tasharen): UIBasicSprite, the base of sprites and textures (fill amount and direction).
using UnityEngine;

/// <summary>A sprite or texture widget that can be partly filled.</summary>
public abstract class UIBasicSprite : UIWidget
{
    [SerializeField]
    protected float mFillAmount = 1f;
    [SerializeField]
    protected bool mInvert = false;

    /// <summary>How much of a filled sprite shows, 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    /// <summary>Whether the fill runs the other way.</summary>
    public bool invert
    {
        get { return mInvert; }
        set { mInvert = value; }
    }
}
