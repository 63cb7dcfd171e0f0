// Stands in for NGUI (Tasharen): UITexture, a widget that shows a whole texture; it keeps the texture.
using UnityEngine;

/// <summary>A widget showing a texture.</summary>
public class UITexture : UIBasicSprite
{
    [SerializeField]
    Texture mTexture;

    /// <summary>The texture shown.</summary>
    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>Snaps to whole pixels and takes the texture's own size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
    }
}
