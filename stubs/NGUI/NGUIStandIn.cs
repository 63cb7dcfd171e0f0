// Stands in for NGUI (Tasharen): the stand-in's own way to click (not NGUI API). UICamera is not written; a test
// clicks an object through here, and it gets what UICamera sends on a touch that lands on it.
using UnityEngine;

/// <summary>Clicks for tests and checks by hand.</summary>
public static class NGUIStandIn
{
    /// <summary>Clicks a_go as UICamera would: when it is active and its collider, if it has one, is enabled, it is
    /// sent OnClick, which runs its UIButton.onClick (when the button isEnabled), UIEventListener.onClick,
    /// UIButtonMessage and UIPlayTween set to OnClick, and any OnClick of its own scripts.</summary>
    public static bool Click(GameObject a_go)
    {
        if (!NGUITools.GetActive(a_go)) return false;
        Collider l_collider = a_go.GetComponent<Collider>();
        if (l_collider != null && !l_collider.enabled) return false;
        a_go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
