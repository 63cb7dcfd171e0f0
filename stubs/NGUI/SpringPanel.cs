// Stands in for NGUI (Tasharen): SpringPanel, which springs a panel (a scroll view) to a target position over the
// frames and then calls onFinished.
using UnityEngine;

/// <summary>Springs its object's local position to target, moving the panel's clipOffset the other way.</summary>
public class SpringPanel : MonoBehaviour
{
    /// <summary>The shape of the onFinished callback.</summary>
    public delegate void OnFinished();

    /// <summary>The spring whose onFinished is running, or null.</summary>
    public static SpringPanel current;

    /// <summary>Where the panel goes (local position).</summary>
    public Vector3 target = Vector3.zero;

    /// <summary>How hard the spring pulls (0: it does not move).</summary>
    public float strength = 10f;

    /// <summary>Called when the panel has arrived.</summary>
    public OnFinished onFinished;

    void Update()
    {
        Transform l_trans = transform;
        Vector3 l_before = l_trans.localPosition;
        Vector3 l_after = Vector3.Lerp(l_before, target, NGUIMath.SpringLerp(strength, Time.unscaledDeltaTime));
        bool l_arrived = (l_after - target).sqrMagnitude < 0.01f;
        if (l_arrived)
        {
            l_after = target;
            enabled = false;
        }
        l_trans.localPosition = l_after;

        UIPanel l_panel = GetComponent<UIPanel>();
        if (l_panel != null)
        {
            Vector2 l_offset = l_panel.clipOffset;
            l_offset.x -= l_after.x - l_before.x;
            l_offset.y -= l_after.y - l_before.y;
            l_panel.clipOffset = l_offset;
        }

        if (l_arrived && onFinished != null)
        {
            current = this;
            onFinished();
            current = null;
        }
    }

    /// <summary>Springs a_go to a_pos with a_strength (adding a SpringPanel when it has none); onFinished is cleared.</summary>
    public static SpringPanel Begin(GameObject a_go, Vector3 a_pos, float a_strength)
    {
        SpringPanel l_sp = a_go.GetComponent<SpringPanel>();
        if (l_sp == null) l_sp = a_go.AddComponent<SpringPanel>();
        l_sp.target = a_pos;
        l_sp.strength = a_strength;
        l_sp.onFinished = null;
        l_sp.enabled = true;
        return l_sp;
    }
}
