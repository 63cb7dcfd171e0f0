// Stands in for NGUI (Tasharen): UIPanel, which draws the widgets under it through a clip region. Nothing is drawn;
// it keeps its alpha and clip region, which scroll views move.
using UnityEngine;

/// <summary>A panel: alpha and a clip region (centre and size in its own space, moved by clipOffset).</summary>
public class UIPanel : UIRect
{
    [SerializeField]
    float mAlpha = 1f;
    [SerializeField]
    Vector2 mClipOffset = Vector2.zero;
    [SerializeField]
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

    /// <summary>The opacity of everything under the panel, 0 to 1.</summary>
    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>How far the clip region is moved from its base.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The clip region's corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float l_x0 = mClipOffset.x + mClipRange.x - 0.5f * mClipRange.z;
            float l_y0 = mClipOffset.y + mClipRange.y - 0.5f * mClipRange.w;
            float l_x1 = l_x0 + mClipRange.z;
            float l_y1 = l_y0 + mClipRange.w;
            Transform l_t = transform;
            return new Vector3[]
            {
                l_t.TransformPoint(new Vector3(l_x0, l_y0, 0f)),
                l_t.TransformPoint(new Vector3(l_x0, l_y1, 0f)),
                l_t.TransformPoint(new Vector3(l_x1, l_y1, 0f)),
                l_t.TransformPoint(new Vector3(l_x1, l_y0, 0f)),
            };
        }
    }

    /// <summary>Rebuilds the panel's drawing; nothing is drawn here, so there is nothing to rebuild.</summary>
    public void Refresh()
    {
    }
}
