using UnityEngine;

/// <summary>
/// Common behaviors of a special upgrades.
/// </summary>
public class LabSpecialStructure : MonoBehaviour
{
    #region Members
    /// <summary>
    /// The m_button object.
    /// </summary>
    [SerializeField]
    private GameObject m_buttonObj;

    /// <summary>
    /// The m_spr border.
    /// </summary>
    [SerializeField]
    private UISprite m_sprBorder;

    /// <summary>
    /// The m_sp bg.
    /// </summary>
    [SerializeField]
    private UISprite m_spBg;

    /// <summary>
    /// The m_prog circular fg.
    /// </summary>
    [SerializeField]
    private UISprite m_progCircularFg;

    /// <summary>
    /// The m_prog circular bg.
    /// </summary>
    [SerializeField]
    private UISprite m_progCircularBg;

    /// <summary>
    /// The skull icon.
    /// </summary>
    [SerializeField]
    private UISprite m_skullIcon;

    /// <summary>
    /// cta.
    /// </summary>
    [SerializeField]
    private SPTapButton m_tab;

    /// <summary>
    /// The special id.
    /// </summary>
    [SerializeField]
    private LabZombieSpecialHandler.eSpecialsID m_spId;

    /// <summary>
    /// The special state
    /// </summary>
    private LabZombieSpecialHandler.eSpecialStates m_spState;

    /// <summary>
    /// The on sp clicked.
    /// </summary>
    private MyDelegates.DelegateVoidSingleParam<LabZombieSpecialHandler.eSpecialsID> m_onSpClicked;

    #endregion

    #region Properties

    /// <summary>
    /// Sets the toggle background.
    /// </summary>
    /// <value>The toggle bg.</value>
    public Color ToggleBg
    {
        set
        {
            m_spBg.color = value;
        }
    }

    /// <summary>
    /// Sets the toggle circular progress bar fg color.
    /// </summary>
    /// <value>The toggle progress fg.</value>
    public Color ToggleProgFg
    {
        set
        {
            m_progCircularFg.color = value;
        }
    }

    /// <summary>
    /// Sets the toggle circular progress bar bg color.
    /// </summary>
    /// <value>The toggle progress bg.</value>
    public Color ToggleProgBg
    {
        set
        {
            m_progCircularBg.color = value;
        }
    }

    /// <summary>
    /// Sets the toggle border.
    /// </summary>
    /// <value>The toggle border.</value>
    public Color ToggleBorder
    {
        set
        {
            // The border sprite is optional, so this color is simply skipped when the sprite is
            // absent.
            if (m_sprBorder != null)
            {
                m_sprBorder.color = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets the special ID we represent.
    /// </summary>
    /// <value>The SP id.</value>
    public LabZombieSpecialHandler.eSpecialsID SPID
    {
        get
        {
            return m_spId;
        }
        set
        {
            m_spId = value;
        }
    }

    public LabZombieSpecialHandler.eSpecialStates SpState
    {
        get
        {
            return m_spState;
        }
        set
        {
            m_spState = value;
        }
    }
    #endregion
    #region MonoBehaviour Methods

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        // m_buttonObj must be assigned. The handler set here is cleared in OnDestroy.
        UIEventListener.Get(m_buttonObj).onClick = OnClicked;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {

    }
    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        UIEventListener.Get(m_buttonObj.gameObject).onClick = null;
    }

    #endregion
    #region Public

    /// <summary>
    /// Sets the special upgrade display states.
    /// </summary>
    public void SetSpBar(int a_currentUpgradeIndex, int a_defaultValue)
    {
        // Progress fills in tenths above the default value. For example, current 7 and default 2
        // gives 0.5. NGUI clamps fillAmount to 0..1, so values at or below the default show empty
        // and values 10 or more above show full.
        m_progCircularFg.fillAmount = ((float)a_currentUpgradeIndex - (float)a_defaultValue) / 10f;
    }

    /// <summary>
    /// Registers the delegate.
    /// </summary>
    /// <param name="a_callBackOnSpclicked">A_call back on spclicked.</param>
    public void RegisterDelegate(MyDelegates.DelegateVoidSingleParam<LabZombieSpecialHandler.eSpecialsID> a_callBackOnSpclicked)
    {
        // A new registration replaces any earlier callback.
        m_onSpClicked = a_callBackOnSpclicked;
    }

    /// <summary>
    /// Raises the clicked event.
    /// </summary>
    /// <param name="a">The clicked object.</param>
    public void OnClicked(GameObject a)
    {
        // With no registered callback the click is ignored. The callback receives the serialized
        // special id, not the clicked object.
        if (m_onSpClicked != null)
        {
            m_onSpClicked.Invoke(m_spId);
        }
    }

    /// <summary>
    /// Sets the color theme.
    /// </summary>
    /// <param name="a_bgColor">A_bg color.</param>
    /// <param name="a_progFgColor">A_prog fg color.</param>
    /// <param name="a_progBgColor">A_prog bg color.</param>
    /// <param name="a_borderColor">A_border color.</param>
    public void SetColorTheme(Color a_bgColor, Color a_progFgColor, Color a_progBgColor, Color a_borderColor)
    {
        m_spBg.color = a_bgColor;
        m_progCircularBg.color = a_progBgColor;
        m_progCircularFg.color = a_progFgColor;
    }

    /// <summary>
    /// Sets the highlight button.
    /// </summary>
    public void SetHighlightButton()
    {
        // The tab button is optional, and highlighting is skipped without it.
        if (m_tab != null)
        {
            m_tab.Highlight();
        }
    }
    public void SetButtonState(bool flag)
    {
        // Passing false shows the disabled color. Nothing changes unless both the button and the
        // tab are assigned.
        if (m_buttonObj != null && m_tab != null)
        {
            m_tab.SetDisableColor(!flag);
        }
    }

    /// <summary>
    /// Sets the state of the skull.
    /// </summary>
    /// <param name="a_color">The color.</param>
    public void SetSkullState(Color32 a_color)
    {
        m_skullIcon.color = a_color;
    }
    #endregion
}
