/*
 * Draws one tab in one of two ways. With m_ISTweenColor set it tints every sprite in m_Sprite, and
 * otherwise it switches between the on and off sprites. Toggle flips the selection, Reset clears
 * it, and SetDisableColor picks the colour that an unselected tab returns to.
 */
using UnityEngine;

public class TabButton : MonoBehaviour {
    public UIEventListener.VoidDelegate a_delegate = null;

    [SerializeField]
    private UISprite[] m_Sprite;

    [SerializeField]
    private UISprite m_onSprite;
    [SerializeField]
    private UISprite m_offSprite;
    [SerializeField]
    private Color32 m_unselectedColor = Color.white;
    [SerializeField]
    private Color32 m_selectedColor = Color.white;
    [SerializeField]
    private Color32 m_disabledColor = new Color(100 / 255.0f, 100 / 255.0f, 100 / 255.0f);

    /// <summary>
    /// Holds the colour an unselected tab is drawn in. It starts as m_unselectedColor and
    /// SetDisableColor changes it, so a tab that is deselected while greyed stays grey.
    /// </summary>
    private Color32 m_unSelectedState;

    public UILabel m_TabLable = null;
    
    [SerializeField]
    private bool m_toggled = false;
    [SerializeField]
    bool m_ISTweenColor = false;

    private TabController m_Tabcolntrol = null;

    protected UIButtonMessage m_ButtonMessage = null;
    public string TabLabel
    {
        set
        {
            m_TabLable.text = value;
        }
    }

    public TabController TabControl
    {
        get
        {
            return m_Tabcolntrol;
        }
        set
        {
            m_Tabcolntrol = value;
        }
    }

	public UISprite OnSprite {
		get {
			return m_onSprite;
		}
	}

    public bool Toggled
    {
        get
        {
            return m_toggled;
        }
    }
    void Awake()
    {
        m_unSelectedState = m_unselectedColor;
        // Every tab starts unselected, so its controller has to select one.
        Reset();
    }

    public UIButtonMessage SetButtonAction
    {
        set
        {
            m_ButtonMessage = value;
        }
    }

    public virtual void Toggle()
    {
        m_toggled = !m_toggled;
        RefreshSprites();
    }

    public virtual void Reset()
    {
        m_toggled = false;
        RefreshSprites();
    }

    public void SetDisableColor(bool flag)
    {
        for (int i = 0; i < m_Sprite.Length; i++)
        {
            if (null != m_Sprite[i])
            {
                if (flag)
                {
                    // The colour is written straight away, even on a selected tab, until the next
                    // RefreshSprites replaces it.
                    m_Sprite[i].color = m_disabledColor;
                }
                else
                {
                    m_Sprite[i].color = m_unselectedColor;
                }
                // Each non-null sprite gets the same colour, so the last one written decides the
                // state kept.
                m_unSelectedState = m_Sprite[i].color;
            }
        }
    }

    protected void RefreshSprites()
    {
        if (m_ISTweenColor)
        {
            for (int i = 0; i < m_Sprite.Length; i++)
            {
                if (null != m_Sprite[i])
                {
                    if (m_toggled)
                    {
                        m_Sprite[i].color = m_selectedColor;
                    }
                    else
                    {
                        m_Sprite[i].color = m_unSelectedState;
                    }
                }
            }
        }
        else
        {
            if (null != m_onSprite)
            {
                // On and off sprites always show opposite states: a selected tab shows only
                // m_onSprite.
                m_onSprite.enabled = Toggled;
            }

            if (null != m_offSprite)
            {
                m_offSprite.enabled = !Toggled;
            }
        }
    }
}
