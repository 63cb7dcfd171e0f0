// Stands in for NGUI (Tasharen): UIRect, the base of widgets and panels.
using UnityEngine;

/// <summary>The base of widgets and panels: an alpha and a parent rectangle.</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>The opacity, 0 to 1.</summary>
    public abstract float alpha { get; set; }

    /// <summary>The nearest widget or panel above this one (on its parent object or higher), or null.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform l_t = transform.parent; l_t != null; l_t = l_t.parent)
            {
                UIRect l_rect = l_t.GetComponent<UIRect>();
                if (l_rect != null) return l_rect;
            }
            return null;
        }
    }
}
