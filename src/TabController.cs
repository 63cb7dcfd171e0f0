/*
 * Keeps one TabButton selected at a time. Awake wires each tab's click to OnTabPressed and gives
 * each tab a link back to this controller, then selects the first tab. The internal ChangeTab
 * forces the old tab off with Reset and turns the new tab on with Toggle. It then raises
 * OnTabToggled and the tab's own a_delegate.
 */
using UnityEngine;

public class TabController : MonoBehaviour
{
	private const string c_tabPressedFunction = "OnTabPressed";

    public System.Action<TabButton> OnTabToggled;

    [SerializeField]
    private TabButton[] m_tabs;

    [SerializeField]
    private bool m_Reset = false;

    private TabButton m_currentTab = null;

    public System.Action<TabButton> ClickZombieUpGrade;



    public TabButton[] Tabs
    {
        get
        {
            return m_tabs;
        }
    }

    public TabButton CurrentTab
    {
        get
        {
            return m_currentTab;
        }
        set
        {
            m_currentTab = value;
        }
    }

	void Awake()
	{
		for (int i = 0; i < m_tabs.Length; i++)
		{
		    UIButtonMessage buttonAction = m_tabs[i].GetComponent<UIButtonMessage>();

		    if (null == buttonAction)
		    {
		        buttonAction = m_tabs[i].gameObject.AddComponent<UIButtonMessage>();
		    }

		    buttonAction.target = this.gameObject;
		    buttonAction.functionName = c_tabPressedFunction;
		    buttonAction.trigger = UIButtonMessage.Trigger.OnClick;
		    m_tabs[i].SetButtonAction = buttonAction;
		    // The tab gets its button message and a link back to this controller.
		    m_tabs[i].TabControl = this;
		}

		m_currentTab = m_tabs[0];
		m_currentTab.Toggle ();
	}

    void OnEnable()
    {
        if (m_Reset && null != m_currentTab)
        {
            m_currentTab.Reset();
            // With m_Reset set, re-enabling leaves no tab selected.
            m_currentTab = null;
        }
    }

    public void ResetTab()
    {
        if (null != m_currentTab)
        {
            m_currentTab.Reset();
            m_currentTab = null;
        }
    }

    public void ChangeTab(int tabIndex)
    {
        // Out-of-range indexes are ignored. Choosing the current tab again resets it and toggles it
        // back on and fires the callbacks again. ChangeTabValue skips that case.
        if (null != m_tabs && tabIndex >= 0 && tabIndex < m_tabs.Length)
        {
            ChangeTab(m_tabs[tabIndex]);
        }
    }

    public void ChangeTabValue(TabButton tab)
    {
        if (null != m_tabs)
        {
            if ((null == m_currentTab) || (m_currentTab != tab))
            {
                ChangeTab(tab);
            }
        }
    }

	private void ChangeTab(TabButton tab)
	{
		if(null != m_currentTab)
		{
			// Reset rather than Toggle, so choosing the current tab again gives Reset and then
			// Toggle, which leaves it selected.
			m_currentTab.Reset ();
		}

		tab.Toggle ();
		m_currentTab = tab;

        if (OnTabToggled != null)
        {
            OnTabToggled(tab);
        }
		if (m_currentTab.a_delegate != null)
			m_currentTab.a_delegate (tab.gameObject);


	}

	private void OnTabPressed(GameObject tab)
	{
		// Unity's SendMessage reaches this private method by the name set in Awake.
		TabButton newTab = tab.GetComponent<TabButton>();

		if((null == m_currentTab) || (m_currentTab != newTab))
		{
			ChangeTab(newTab);

		    // This extra callback fires only for clicks made while the game manager's zombie
		    // upgrade flag is set, not for code-driven changes.
		    if ((null != ClickZombieUpGrade) && (SecureData.GameManager.Instance.ISZombieUpGradeFTUE))
		     {
		          ClickZombieUpGrade(newTab);
		     }
		}
	}
}
