// Stands in for NGUI (Tasharen): UIAnchor, which pins its object to a side of the screen. There is no screen to pin
// to; it keeps its settings, and one set to run only once switches itself off after its first update, as NGUI's does.
using UnityEngine;

/// <summary>Pins its object to the screen at relativeOffset (a fraction of the screen size).</summary>
public class UIAnchor : MonoBehaviour
{
    /// <summary>The offset, as a fraction of the screen's width and height.</summary>
    public Vector2 relativeOffset = Vector2.zero;

    /// <summary>Anchors once, then switches itself off.</summary>
    public bool runOnlyOnce = true;

    void Update()
    {
        if (runOnlyOnce) enabled = false;
    }
}
