/*
 * Manages a row of class tab buttons that is indexed by zombie class. It keeps at most one class
 * selected. Clicks and direct calls both go through ToggleSelectedClass. That method switches the
 * toggled button and its tween animation, optionally notifies a single registered listener,
 * rewrites the heading and header labels for the current store tab, and sends a per-tab analytics
 * event. Reset clears the selection without notifying the listener or touching the labels.
 */
using UnityEngine;
using System;

public class LabClassSelector : MonoBehaviour
{

    /// <summary>
    /// Groups several tweeners so that one class button can play all of its effects forwards or
    /// backwards together.
    /// </summary>
    [Serializable] public class AnimTweener
    {
        [SerializeField] private UITweener[] m_tweener;

        /// <summary>
        /// Plays every tweener in the array in the same direction: true selects, false reverses.
        /// </summary>
        public void Play(bool a_isForward)
        {
            for (int i = 0; i < m_tweener.Length; i++)
            {
                m_tweener[i].Play(a_isForward);
            }
        }
    }

    [SerializeField] private LabManagerController m_labMgr;
    [SerializeField] private UILabel m_header;
    [SerializeField] private UILabel m_heading;
    /// <summary>
    /// Indexed by (int)eZombieType in Reset and ToggleSelectedClass, so each button must sit at the
    /// array position equal to its class's enum value.
    /// </summary>
    [SerializeField] protected LabClassButton[] m_classBtnGO;
    [SerializeField] private GameObject m_classRoot;

    /// <summary>
    /// NONE means no button is currently toggled on. Reset and ToggleSelectedClass rely on this to
    /// know whether a previous button must be toggled back.
    /// </summary>
    private SecureData.eZombieType m_currentSelectedClass = SecureData.eZombieType.NONE;
    /// <summary>
    /// Holds one listener only. Registering a new one replaces the previous one.
    /// </summary>
    private MyDelegates.DelegateVoidSingleParam<SecureData.eZombieType> m_onZombieTypeSelected;

    #region MONO_FUNCTIONS

    private void Start()
    {

        // The label key is taken from StringIdentifier.ZOMBIE_CLASS_KEY at the same index as the
        // button, so that array has to follow the button order. Each button is toggled once here
        // as its starting state.
        for (int index = 0; index < m_classBtnGO.Length; index++)
        {
            UIEventListener.Get(m_classBtnGO[index].gameObject).onClick = OnClassClick;
            // Each button is renamed to its index, so the second button becomes "1".
            m_classBtnGO[index].name = string.Empty + index;
            m_classBtnGO[index].TabLabel = I2.Loc.ScriptLocalization.Get(StringIdentifier.ZOMBIE_CLASS_KEY[index]).ToUpper();
            m_classBtnGO[index].Toggle();
        }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Drops the listener and the click handlers so that no callbacks reach this component after it
    /// is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        m_onZombieTypeSelected = null;

        for (int index = 0; index < m_classBtnGO.Length; index++)
        {
            UIEventListener.Get(m_classBtnGO[index].gameObject).onClick = null;
        }
    }

    #endregion

    /// <summary>
    /// Selects the clicked button's own class with the listener notified, because
    /// ToggleSelectedClass notifies by default.
    /// </summary>
    private void OnClassClick(GameObject a_clickedObject)
    {
        LabClassButton clasSelBtn = a_clickedObject.GetComponent<LabClassButton>();

        ToggleSelectedClass(clasSelBtn.ZombieClass);
    }

    #region PUBLIC_FUNCTIONS

    /// <summary>
    /// Toggles the current button back and reverses its animation, then marks nothing as selected.
    /// A following ToggleSelectedClass for the same class then counts as a change and goes through
    /// in full.
    /// </summary>
    public void Reset()
    {

        if (m_currentSelectedClass != SecureData.eZombieType.NONE)
        {
            m_classBtnGO[(int)m_currentSelectedClass].GetComponent<TabButton>().Toggle();

            m_classBtnGO[(int)m_currentSelectedClass].Animation.Play(false);
        }

        m_currentSelectedClass = SecureData.eZombieType.NONE;

    }

    /// <summary>
    /// Does nothing when a_type is already selected, so repeated clicks on one tab send no
    /// callback, header update or analytics. Pass false as the second argument to change the
    /// selection without calling the listener.
    /// </summary>
    public void ToggleSelectedClass(SecureData.eZombieType a_type, bool m_isCallBackReq = true)
    {
        if (m_currentSelectedClass != a_type)
        {
            // The previous button is toggled back first, so only one button stays toggled at a
            // time.
            if (m_currentSelectedClass != SecureData.eZombieType.NONE)
            {
                m_classBtnGO[(int)m_currentSelectedClass].GetComponent<TabButton>().Toggle();
                
                m_classBtnGO[(int)m_currentSelectedClass].Animation.Play(false);
            }

            m_currentSelectedClass = a_type;
            m_classBtnGO[(int)a_type].GetComponent<TabButton>().Toggle();
            m_classBtnGO[(int)m_currentSelectedClass].Animation.Play(true);

            // The listener runs before the labels are updated. It sees m_currentSelectedClass
            // already set to a_type.
            if (m_isCallBackReq && m_onZombieTypeSelected != null)
            {
                m_onZombieTypeSelected(a_type);
            }

            // The header depends on both the new class and the tab that LabManager currently has
            // selected.
            SetHeader(m_currentSelectedClass, m_labMgr.LabManager.SelectedTab);

            // Only one analytics event fires, chosen by the selected tab. Any other tab sends
            // none.
            if (m_labMgr.LabManager.SelectedTab == eStoreTab.Zombies)
            {
                AnalyticsEventHandler.VIShop_Zombie_SubTap(a_type.ToString());
            }

            if (m_labMgr.LabManager.SelectedTab == eStoreTab.Armors)
            {
                AnalyticsEventHandler.VIShop_Armor_SubTap(a_type.ToString());
            }

            if (m_labMgr.LabManager.SelectedTab == eStoreTab.Weapons)
            {
                AnalyticsEventHandler.VIShop_Weapons_SubTap(a_type.ToString());
            }
        }



    }

    public void RegisterCallbackOnZombieTypeSelection(MyDelegates.DelegateVoidSingleParam<SecureData.eZombieType> a_delegate)
    {
        m_onZombieTypeSelected = a_delegate;
    }

    /// <summary>
    /// Clears the stored listener, so no selection callback is sent until one is registered again.
    /// </summary>
    public void UnRegisterCallbackOnZombieTypeSelection(MyDelegates.DelegateVoidSingleParam<SecureData.eZombieType> a_delegate)
    {
        m_onZombieTypeSelected = null;
    }

    /// <summary>
    /// Hides or shows the whole button row through its root object. The selection state is left
    /// unchanged.
    /// </summary>
    public void SetVisibilityOfClassButtons(bool a_isVisible)
    {
        m_classRoot.SetActive(a_isVisible);
    }

    #endregion

    /// <summary>
    /// The heading changes only for the two purchase display modes checked here. In any other mode
    /// it keeps its previous text.
    /// </summary>
    private void SetHeader(SecureData.eZombieType _zType, eStoreTab _tab)
    {
        if (SecureData.GameManager.Instance.MenuConfigObj.m_purchaseDisplay == SecureData.eStorePurchaseStatus.ITEMS_TO_PURCHASE)
        {
            m_heading.text = I2.Loc.ScriptLocalization.Get("KEY_STORE_SECTION");
        }
        else if (SecureData.GameManager.Instance.MenuConfigObj.m_purchaseDisplay == SecureData.eStorePurchaseStatus.UPGRADE)
        {
            m_heading.text = I2.Loc.ScriptLocalization.Get("KEY_UPGRADE_SECTION");
        }
        // Only BRUTE, MAULER and STALKER produce header text. NONE and any other value empty the
        // header.
        switch (_zType)
        {

            case SecureData.eZombieType.BRUTE:
                SetHeaderText(_tab, I2.Loc.ScriptLocalization.Get("KEY_BRUTE"));
                break;

            case SecureData.eZombieType.MAULER:
                SetHeaderText(_tab, I2.Loc.ScriptLocalization.Get("KEY_MAULER"));
                break;

            case SecureData.eZombieType.STALKER:
                SetHeaderText(_tab, I2.Loc.ScriptLocalization.Get("KEY_STALKER"));
                break;

            default:
                m_header.text = string.Empty;
                break;
        }

    }

    /// <summary>
    /// Builds the header for the given tab. For Armors and Weapons it appends a localized suffix to
    /// _str. For Zombies it ignores _str and picks a text by the selected class.
    /// </summary>
    private void SetHeaderText(eStoreTab _tab, string _str)
    {

        switch (_tab)
        {
            case eStoreTab.Zombies:

                // Reads m_currentSelectedClass rather than a parameter, so it must be set before
                // SetHeader runs. Any class other than BRUTE or MAULER gets the third text.
                if (m_currentSelectedClass == SecureData.eZombieType.BRUTE)
                    m_header.text = I2.Loc.ScriptLocalization.Get("KEY_CLASS_BEATS_3");
                else if (m_currentSelectedClass == SecureData.eZombieType.MAULER)
                    m_header.text = I2.Loc.ScriptLocalization.Get("KEY_CLASS_BEATS_1");
                else
                    m_header.text = I2.Loc.ScriptLocalization.Get("KEY_CLASS_BEATS_2");

                break;
            case eStoreTab.Armors:
                // Both parts are upper-cased and joined by a space. A name of "Brute" with a
                // suffix of "Armor" gives "BRUTE ARMOR".
                m_header.text = _str.ToUpper() + " " + I2.Loc.ScriptLocalization.Get("KEY_ARMOR").ToUpper();
                break;
            case eStoreTab.Weapons:
                m_header.text = _str.ToUpper() + " " + I2.Loc.ScriptLocalization.Get("KEY_WEAPONS").ToUpper();
                break;

            default:
                m_header.text = string.Empty;
                break;
        }
    }
}
