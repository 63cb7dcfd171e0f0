// Stands in for NGUI (Tasharen): UILabel, a text widget. No font is drawn; it keeps the text and size.
using UnityEngine;

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    [SerializeField]
    string mText = "";
    [SerializeField]
    int mFontSize = 16;

    /// <summary>The text shown (null is kept as empty).</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>The font size in pixels.</summary>
    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }
}
