// Stands in for NGUI (Tasharen): UIDragScrollView, which passes drags on its object to a scroll view. No drag
// happens here; it keeps the scroll view it belongs to.
using UnityEngine;

/// <summary>Drags on this object scroll scrollView.</summary>
public class UIDragScrollView : MonoBehaviour
{
    /// <summary>The scroll view dragged.</summary>
    public UIScrollView scrollView;
}
