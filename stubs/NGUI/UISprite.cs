// Stands in for NGUI (Tasharen): UISprite, a sprite from an atlas. No atlas is loaded; it keeps the sprite's name.
using UnityEngine;

/// <summary>A sprite widget: the name of the atlas sprite it shows.</summary>
public class UISprite : UIBasicSprite
{
    [SerializeField]
    string mSpriteName;

    /// <summary>The name of the sprite shown.</summary>
    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
