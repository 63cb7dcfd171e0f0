// Stands in for NGUI (Tasharen): UIEventListener, the per-object delegate hook for NGUI events.
using UnityEngine;

/// <summary>Forwards the events its object gets to delegates.</summary>
public class UIEventListener : MonoBehaviour
{
    /// <summary>The shape of a handler: the object the event happened on.</summary>
    public delegate void VoidDelegate(GameObject go);

    /// <summary>Called when the object is clicked.</summary>
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    /// <summary>The listener of a_go, added when it has none.</summary>
    public static UIEventListener Get(GameObject a_go)
    {
        UIEventListener l_listener = a_go.GetComponent<UIEventListener>();
        if (l_listener == null) l_listener = a_go.AddComponent<UIEventListener>();
        return l_listener;
    }
}
