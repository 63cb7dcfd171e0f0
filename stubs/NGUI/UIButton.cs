// Stands in for NGUI (Tasharen): UIButton. A click (see NGUIStandIn.Click) runs its onClick list while it is
// enabled, its object active and its collider, if any, enabled.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A button: runs onClick when clicked while usable, and shows the disabled colour when not.</summary>
public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick is running, or null.</summary>
    public static UIButton current;

    /// <summary>What a click runs.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>True when the component is enabled, its object active and its collider (if any) enabled. Setting it
    /// switches the collider, or the component when there is no collider.</summary>
    public override bool isEnabled
    {
        get
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Collider l_collider = collider;
            return l_collider == null || l_collider.enabled;
        }
        set
        {
            Collider l_collider = collider;
            if (l_collider != null) l_collider.enabled = value;
            else enabled = value;
            UpdateColor();
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}
