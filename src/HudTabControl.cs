/*
 * Keeps one HUD tab selected at a time. Awake routes every tab's click to OnTabPressed and selects
 * the first tab, and each change flips the old and new tabs with Toggle. It then recolours the
 * other tabs: choosing BACK restores all of them, and any other choice greys the unselected tabs
 * that are not BACK.
 */
using System.Xml.Serialization;
using UnityEngine;


public class HudTabControl : MonoBehaviour
{
    private const string c_tabPressedFunction = "OnTabPressed";

    [SerializeField]
    private HudTabButton[] m_tabs;

    [SerializeField]
    private bool m_Reset = false;

    private HudTabButton m_currentTab = null;

    void Awake()
    {
        for (int i = 0; i < m_tabs.Length; i++)
        {
            // Reuses the tab's UIButtonMessage or adds one, then points it at OnTabPressed on this
            // object.
            UIButtonMessage buttonAction = m_tabs[i].GetComponent<UIButtonMessage>();

            if (null == buttonAction)
            {
                m_tabs[i].gameObject.AddComponent<UIButtonMessage>();
                buttonAction = m_tabs[i].GetComponent<UIButtonMessage>();
            }

            buttonAction.target = this.gameObject;
            buttonAction.functionName = c_tabPressedFunction;
            buttonAction.trigger = UIButtonMessage.Trigger.OnClick;
        }

        // m_tabs must hold at least one tab, because the first one starts selected.
        m_currentTab = m_tabs[0];
        m_currentTab.Toggle();
    }

    void OnEnable()
    {
        // With m_Reset set, re-enabling clears the selection, so the next press of any tab, even
        // the same one, goes through ChangeTab.
        if (m_Reset && null != m_currentTab)
        {
            m_currentTab.Reset();
            m_currentTab = null;
        }
    }

    public void ChangeTab(HudTabButton.HudTab _hudTab)
    {
        int tabIndex = (int)_hudTab;
        // The enum value counts from 1: value 1 selects m_tabs[0], and 0 or values above the tab
        // count are ignored.
        if (null != m_tabs && tabIndex > 0 && tabIndex <= m_tabs.Length)
        {
            if ((null == m_currentTab) || (m_currentTab != m_tabs[tabIndex -1]))
            {
                ChangeTab(m_tabs[tabIndex -1]);
            }
        }
    }
    
    private void ChangeTab(HudTabButton tab)
    {
        if (null != m_currentTab)
        {
            m_currentTab.Toggle();
        }

        tab.Toggle();
        m_currentTab = tab;

        for(int i=0;i<m_tabs.Length;i++)
        {
            // Example: with tabs A, B and BACK, choosing B greys A and leaves B and BACK
            // unchanged, while choosing BACK restores A and B.
            if(m_currentTab.m_hudTab == HudTabButton.HudTab.BACK)
            {
                m_tabs[i].SetDisableColor(false);
            }
            else if (m_currentTab != m_tabs[i] && m_tabs[i].m_hudTab != HudTabButton.HudTab.BACK)
            {
                m_tabs[i].SetDisableColor(true);
            }
        }
    }

    public void OnTabPressed(GameObject tab)
    {
        HudTabButton newTab = tab.GetComponent<HudTabButton>();

        if ((null == m_currentTab) || (m_currentTab != newTab))
        {
            ChangeTab(newTab);
        }
    }

    public void DisableHudSetting(bool _flag)
    {
        for (int i = 0; i < m_tabs.Length; i++)
        {
            // BACK and the selected tab keep their colour, and only the other tabs take the flag.
            if (m_tabs[i].m_hudTab != HudTabButton.HudTab.BACK && m_tabs[i]!= m_currentTab)
            {
                 m_tabs[i].SetDisableColor(_flag);
            }
        }
    }
}
