using SecureData;
using UnityEngine;


/// <summary>
/// Controls the Buttons Visibility and Selection Behaviours at the Lab Options Panel
/// </summary>
public class LabOptionsController : MonoBehaviour
{
    /// <summary>
    /// Indexed by (int)eStoreTab, so the inspector order must match the enum values.
    /// </summary>
    [SerializeField]
    LabTabButton[] m_labButtons;

    [SerializeField]
    GameObject m_nextBtn;

    [SerializeField]
    UIGrid m_btnGrid;

    /// <summary>
    /// Max means no tab is selected yet. In that case SetOptionsScreen has nothing to untoggle.
    /// </summary>
    eStoreTab m_currentSelectedLab = eStoreTab.Max;

    [SerializeField]
    GameObject m_ZombieSaleTag;
    [SerializeField]
    GameObject m_WeaponSaleTag;
    [SerializeField]
    GameObject m_ArmorSaleTag;
    [SerializeField]
    GameObject m_PackSaleTag;

    [SerializeField]
    private LabManagerController m_labMgrController;

    // Use this for initialization
    void Awake()
    {
        for (int lLoop = 0; lLoop < m_labButtons.Length; lLoop++)
        {
            UIEventListener.Get(m_labButtons[lLoop].gameObject).onClick = OnLabItemClick;

            // Untoggles any button left toggled in the prefab, so only SetOptionsScreen decides
            // the selected tab.
            if (m_labButtons[lLoop].Toggled)
            {
                m_labButtons[lLoop].Toggle();
            }
        }
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        if (GameManager.Instance.MenuConfigObj.m_purchaseDisplay == PurchaseDisplay.DISABLE)
        {
            m_labButtons[5].gameObject.SetActive(false);
        }
        else
        {
            m_labButtons[5].gameObject.SetActive(true);
        }
        // The zombie, weapon, armor and pack tags start hidden on every enable. The checks below turn
        // them back on.
        m_ZombieSaleTag.SetActive(false);
        m_WeaponSaleTag.SetActive(false);
        m_ArmorSaleTag.SetActive(false);
        m_PackSaleTag.SetActive(false);
        m_btnGrid.Reposition();

        // With purchase display disabled, no sale tag is turned on.
        if (GameManager.Instance.MenuConfigObj.m_purchaseDisplay == PurchaseDisplay.DISABLE)
        {
            return;
        }

        if (GameManager.Instance.GetIAPStore.m_NoOFPacksOnOffer > 0)
        {
            m_PackSaleTag.SetActive(true);
        }
        // The armor and weapon tags also stay hidden while their FTUE flag is set.
        if (GameManager.Instance.PlayerProfile.Inventory.ArmorDiscountCount > 0
            && GameManager.Instance.ISZombieArmorFTUE == false)
        {
            m_ArmorSaleTag.SetActive(true);
        }
        if (GameManager.Instance.PlayerProfile.Inventory.WeaponDiscountCount > 0
            && GameManager.Instance.ISZombieWeaponFTUE == false)
        {
            m_WeaponSaleTag.SetActive(true);
        }
        if (GameManager.Instance.PlayerProfile.Inventory.ZombieDiscountCount > 0)
        {
            m_ZombieSaleTag.SetActive(true);
        }
    }


    void OnDestroy()
    {
        for (int lLoop = 0; lLoop < m_labButtons.Length; lLoop++)
        {
            UIEventListener.Get(m_labButtons[lLoop].gameObject).onClick = null;
        }
    }



    /// <summary>
    /// Called when a tab is clicked, switches the lab to the clicked tab.
    /// </summary>
    /// <param name="a_obj"></param>
    public void OnLabItemClick(GameObject a_obj)
    {
        LabTabButton lLabTabButton = a_obj.GetComponent<LabTabButton>();

        // Tapping the tab that is already selected does nothing. Otherwise the old tab is
        // untoggled, the new one toggled, and the manager switches state.
        if (m_currentSelectedLab != lLabTabButton.StoreTab)
        {
            m_labButtons[(int)m_currentSelectedLab].Toggle();
            lLabTabButton.Toggle();
            m_currentSelectedLab = lLabTabButton.StoreTab;

            m_labMgrController.ChangeState(m_currentSelectedLab);
        }
    }

    /// <summary>
    /// This function is called for the first time when the options panel is activated, sets the next button visibility.
    /// </summary>
    /// <param name="a_tab">Selected tab</param>
    public void SetOptionsScreen(eStoreTab a_tab)
    {
        SetStoresNextBtnVisibility();

        if (m_currentSelectedLab != eStoreTab.Max)
        {
            m_labButtons[(int)m_currentSelectedLab].Toggle();
        }

        m_currentSelectedLab = a_tab;

        // Toggle flips state, so this checks first to avoid untoggling a tab that is already on.
        if (m_labButtons[(int)m_currentSelectedLab].Toggled == false)
        {
            m_labButtons[(int)m_currentSelectedLab].Toggle();
        }
    }

    void SetStoresNextBtnVisibility()
    {
        // The next button shows only when the lab was entered from pre-fight. The grid is
        // repositioned so the remaining buttons close the gap.
        if (m_labMgrController.ParentStateMachine.PreviousState == (uint)SecureData.eMenuStates.PRE_FIGHT)
        {
            m_nextBtn.SetActive(true);
        }
        else
        {
            m_nextBtn.SetActive(false);
        }
        m_btnGrid.Reposition();
    }
}
