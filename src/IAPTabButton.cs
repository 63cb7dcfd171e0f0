/*
 * Represents one tab of the purchase menu: it stores which store tab it stands for and whether it
 * is selected, and tints its sprites to show that state. IAPTabControl changes it through Toggle
 * and Reset.
 */
using UnityEngine;

/// <summary>
/// The collider lets the UI event system register clicks on the tab.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class IAPTabButton : MonoBehaviour
{
    [SerializeField]
    private eIAPTabs m_tabButton;

    [SerializeField]
    private UISprite[] m_Sprite;
    [SerializeField]
    private Color32 m_unselectedColor;
    [SerializeField]
    private Color32 m_selectedColor;
    [SerializeField]
    private Color32 m_disabledColor;
    [SerializeField]
    private bool m_toggled;

    private IAPTabControl m_Tabcolntrol;
    [SerializeField]
    private bool m_ISTweenColor = true;

    public IAPTabControl TabControl
    {
        get { return m_Tabcolntrol; }
        set { m_Tabcolntrol = value; }
    }

    public eIAPTabs TabButton
    {
        get { return m_tabButton; }
    }

    public bool Toggled
    {
        get { return m_toggled; }
    }

    public void Toggle()
    {
        // Toggle flips the state rather than setting it, so calling it twice restores the old
        // state; IAPTabControl relies on pairing the calls.
        m_toggled = !m_toggled;
        RefreshSprites();
    }

    public void Reset()
    {
        m_toggled = false;
        RefreshSprites();
    }

    protected void RefreshSprites()
    {
        // With m_ISTweenColor off the state still changes but no sprite is recoloured; null sprite
        // slots are skipped.
        if (m_ISTweenColor)
        {
            for (int i = 0; i < m_Sprite.Length; i++)
            {
                if (m_Sprite[i] != null)
                {
                    if (m_toggled)
                    {
                        m_Sprite[i].color = m_selectedColor;
                    }
                    else
                    {
                        m_Sprite[i].color = m_unselectedColor;
                    }
                }
            }
        }
    }
}
