// Stands in for NGUI (Tasharen): UIWidget, the base of everything drawn. Nothing is drawn; it keeps the colour,
// depth and size the game sets, so a test can read them.
using UnityEngine;

/// <summary>Something drawn on the UI: a colour (with alpha), a depth and a size in pixels.</summary>
public class UIWidget : UIRect
{
    [SerializeField]
    protected Color mColor = Color.white;
    [SerializeField]
    protected int mWidth = 100;
    [SerializeField]
    protected int mHeight = 100;
    [SerializeField]
    protected int mDepth = 0;

    /// <summary>The tint, alpha included.</summary>
    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>The opacity (the colour's alpha).</summary>
    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// <summary>The drawing order within the panel.</summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>The width in pixels.</summary>
    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    /// <summary>The height in pixels.</summary>
    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    /// <summary>Sets width and height.</summary>
    public void SetDimensions(int a_w, int a_h)
    {
        mWidth = a_w;
        mHeight = a_h;
    }

    /// <summary>Snaps the position to whole pixels and the scale to 1 (keeping its sign).</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 l_pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(l_pos.x), Mathf.Round(l_pos.y), Mathf.Round(l_pos.z));
        Vector3 l_scale = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(l_scale.x), Mathf.Sign(l_scale.y), 1f);
    }
}
