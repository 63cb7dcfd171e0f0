/*
 * Switches tabs and reports the new tab through one callback. The first selection must already be
 * set, because ChangeTab toggles m_currentTab without checking it for null.
 */
using UnityEngine;
public class TabControllerBase : MonoBehaviour
{
    #region public members
    public MyDelegates.DelegateVoidSingleParam<TabButton> OnTabChanged;
    #endregion

    #region private and protected members
    public TabButton m_currentTab = null;
    public TabButton[] m_tabs;

    #endregion

    void OnDestroy()
    {
        OnTabChanged = null;
    }

    public void ChangeTab( int tabIndex ) 
    {
        if(null != m_tabs && tabIndex >=0 && tabIndex < m_tabs.Length)
        {
            ChangeTab(m_tabs[tabIndex]);
        }
    }

    public void ChangeTab( TabButton tab )
    {
        // If tab is already current, it is toggled twice and ends unchanged, but the callback
        // still fires. OnTabToggled avoids that case.
        m_currentTab.Toggle ();
        
        tab.Toggle();
        m_currentTab = tab;

        if(null != OnTabChanged)
        {
            OnTabChanged(tab);
        }
    }

    public void OnTabToggled(GameObject tab)
    {
        TabButton newTab = tab.GetComponent<TabButton>();

        if(m_currentTab != newTab)
        {
            ChangeTab(newTab);
        }
    }

	public void RegisterTabChangedCallback(MyDelegates.DelegateVoidSingleParam<TabButton> a_tabChange) 
	{
		// Replaces any earlier callback instead of adding to it.
		OnTabChanged = a_tabChange;
	}
}
