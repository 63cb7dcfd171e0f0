using UnityEngine;

/// <summary>
/// The lab's New tab: which of its screens is shown.
/// </summary>
public class NewStateController : MonoBehaviour
{
    public enum eNewTabState
    {
        NewTabScreen
    }

    private eNewTabState m_newTabState = eNewTabState.NewTabScreen;

    /// <summary>
    /// The screen shown; NewTabScreen is the tab's top level.
    /// </summary>
    public eNewTabState NewTabState
    {
        get { return m_newTabState; }
    }

    /// <summary>
    /// Back to the tab's top level.
    /// </summary>
    public void Init()
    {
        m_newTabState = eNewTabState.NewTabScreen;
    }
}
