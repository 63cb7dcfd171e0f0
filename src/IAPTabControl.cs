/*
 * Keeps at most one IAPTabButton selected at a time. Awake wires each tab's click to OnTabPressed
 * on this object and selects the first tab. Clicks and ChangeTabValue both go through ChangeTab,
 * which untoggles the old tab, toggles the new one and raises OnTabToggled.
 */
using System;
using UnityEngine;

public class IAPTabControl : MonoBehaviour
{
    private const string c_tabPressedFunction = "OnTabPressed";
    public Action<IAPTabButton> OnTabToggled;
    [SerializeField]
    private IAPTabButton[] m_tabs;

    [SerializeField]
    private bool m_Reset;

    private IAPTabButton m_currentTab;

    public IAPTabButton[] Tabs
    {
        get { return m_tabs; }
    }

    public IAPTabButton CurrentTab
    {
        get { return m_currentTab; }
        set { m_currentTab = value; }
    }

    void Awake()
    {
        // Needs at least one tab, since m_tabs[0] is read afterwards. Each tab gets a
        // UIButtonMessage, added if missing, that sends OnTabPressed here on click.
        for (int i = 0; i < m_tabs.Length; i++)
        {
            var button = m_tabs[i].GetComponent<UIButtonMessage>();
            if (button == null)
            {
                m_tabs[i].gameObject.AddComponent<UIButtonMessage>();
                button = m_tabs[i].GetComponent<UIButtonMessage>();
            }
            button.target = this.gameObject;
            button.functionName = c_tabPressedFunction;
            button.trigger = UIButtonMessage.Trigger.OnClick;
            m_tabs[i].TabControl = this;
        }
        m_currentTab = m_tabs[0];
        m_currentTab.Toggle();
    }

    void OnEnable()
    {
        // OnEnable runs after Awake on first activation, so with m_Reset set even the tab chosen
        // in Awake is deselected; the next selection then toggles only the new tab.
        if (m_Reset && m_currentTab != null)
        {
            m_currentTab.Reset();
            m_currentTab = null;
        }
    }

    public void ChangeTabValue(IAPTabButton tab)
    {
        if (m_tabs != null)
        {
            // Because Toggle flips, selecting the current tab again would turn it off; both entry
            // points skip that case.
            if (m_currentTab == null || m_currentTab != tab)
            {
                ChangeTab(tab);
            }
        }
    }

    private void ChangeTab(IAPTabButton tab)
    {
        if (m_currentTab != null)
        {
            m_currentTab.Toggle();
        }

        tab.Toggle();
        m_currentTab = tab;
        if (OnTabToggled!=null)
        {
            OnTabToggled(tab);
        }
    }

    void OnTabPressed(GameObject tab)
    {
        IAPTabButton tabButton = tab.GetComponent<IAPTabButton>();
        if (m_currentTab == null || m_currentTab != tabButton)
        {
            ChangeTab(tabButton);
        }
    }
}
