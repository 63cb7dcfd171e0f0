/*
 * Fills a scrollable grid with equipment cards for one zombie class and the current store tab,
 * reusing the grid's child objects as a pool. SetEquipmentScreen starts the process. When the
 * tab's snap flag is set, it resets the class selector and selects the player's equipped class.
 * That selection calls back into OnClassChange through the listener registered in OnEnable, and
 * OnClassChange rebuilds the cards through InitialiseCards. When snapping, InitialiseCards
 * repositions the grid and waits for OnRepose to centre a chosen card before showing the view and
 * starting the call-to-action effect on highlighted cards. LeaveScreen undoes this: it stops the
 * call-to-action effect, clears the card creator and cleans the pooled cards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LabEquipmentselectionScreen : MonoBehaviour
{
    public LabManagerController LabController
    {
        set { m_labMgrController = value; }
    }

    [SerializeField] private float m_delay = 0.1f;


    /// <summary>
    /// Serialized, but the card build reads m_classToSelectInstore instead.
    /// </summary>
    [SerializeField] private SecureData.eZombieType m_currentSelectedClass;
    [SerializeField] private UIScrollView m_scrollView;

    [SerializeField] private UIGrid m_gridEquipment;
    [SerializeField] private GameObject m_equipmentPrefAbs;
    [SerializeField] private LabManagerController m_labMgrController;
    [SerializeField] private LabClassSelector m_classSelector;
    [SerializeField] private GameObject m_commonRoot;
    [SerializeField] private LabScrollController m_labScrollController;
    /// <summary>
    /// Refilled from the grid's children each time SetGridTransform runs, so it reflects the cards
    /// that currently exist.
    /// </summary>
    [SerializeField] private BetterList<Transform> m_equipItemsPool;
    [SerializeField] private GameObject m_labEmptyNewSection;

    private GameObject m_centerGameObject;
    private LabEquipmentCardCreator m_equipmentCardCreator;
    private Equipment m_equipmentTobeHighlightedOnScreen;
    private List<LabItemStructure> m_cardsToBeGivenCTA;
    /// <summary>
    /// The class whose cards are shown. It is set by OnClassChange or by
    /// DecideClassToBeSelectedInStore and reused when the screen is rebuilt without snapping.
    /// </summary>
    private SecureData.eZombieType m_classToSelectInstore;
    private Dictionary<string, EquipmentBase> m_equipmentList;
    /// <summary>
    /// Grid child count recorded on the first SetGridTransform call. CleanUsedObjectsEquipment uses
    /// it to decide which cards are destroyed.
    /// </summary>
    private int m_initialItemsInList;
    /// <summary>
    /// Set when a card is opened, so LeaveScreen leaves the tab's snap flag alone on the way to the
    /// detail view.
    /// </summary>
    private bool m_ismovingToEquipDetail = false;

    public List<LabItemStructure> CTACards
    {
        get { return m_cardsToBeGivenCTA; }
    }

    public UIGrid EquipmentGrid
    {
        get { return m_gridEquipment; }
    }


    #region MONO_FUNCTIONS

    private void Start()
    {

    }


    private void OnEnable()
    {
        // OnClassChange becomes the selector's only listener while this screen is enabled. Class
        // clicks rebuild the cards only during that time.
        m_classSelector.RegisterCallbackOnZombieTypeSelection(OnClassChange);
        m_commonRoot.SetActive(true);

    }

    private void OnDisable()
    {
        m_classSelector.UnRegisterCallbackOnZombieTypeSelection(OnClassChange);

    }

    private void Update()
    {

    }

    private void OnDestroy()
    {
        m_gridEquipment.onReposition = null;

    }

    #endregion

    #region PUBLIC_FUNCTIONS

    public void LeaveScreen()
    {
        // The call-to-action effect is turned off before the card list and pool are cleaned.
        StartCTAOnSelectedCards(false);
        if (m_equipmentCardCreator != null)
        {
            m_equipmentCardCreator.RemoveTimerCallBack();
            m_equipmentCardCreator.OnItemSelected = null;
            m_equipmentCardCreator = null;
        }

        if (!m_ismovingToEquipDetail)
        {
            // Plain exits re-arm snapping for the tab, so the next visit re-centres on the
            // equipped class.
            m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, true);
        }

        CleanUsedObjectsEquipment();

        m_scrollView.gameObject.SetActive(false);

        m_labScrollController.ResetScroll();

    }

    public void SetEquipmentScreen()
    {
        m_equipmentTobeHighlightedOnScreen = null;
        m_ismovingToEquipDetail = false;
        // Snapping path: Reset sets the selector to NONE so that the following ToggleSelectedClass
        // is never skipped as "same class" and always reaches OnClassChange. The other path
        // rebuilds with the last class used.
        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            m_classSelector.Reset();
            DecideClassToBeSelectedInStore();
        }
        else
        {
            InitialiseCards();
        }
    }
    #endregion

    private void InitialiseCards()
    {
        int cardsCounter = 0;

        // The card order is whatever this manager call returns. For an empty result, an
        // empty-state message replaces the scroll view.
        m_equipmentList = m_labMgrController.LabManager.GetEquipmentForClassInEquippedOwnedNonPurchasedOrder(m_classToSelectInstore);

        if (m_equipmentList.Count == 0)
        {
            var _label = m_labEmptyNewSection.GetComponent<UILabel>();
            m_scrollView.gameObject.SetActive(false);
            // Only Armors and Weapons set a message. Other tabs show the empty section with its
            // existing text.
            if (_label != null && m_labMgrController.LabManager.SelectedTab == eStoreTab.Armors)
            {
                _label.text = I2.Loc.ScriptLocalization.Get("KEY_ARMOR_NO_CONTENT");
            }
            else if (_label != null && m_labMgrController.LabManager.SelectedTab == eStoreTab.Weapons)
            {
                _label.text = I2.Loc.ScriptLocalization.Get("KEY_WEAPON_NO_CONTENT");
            }

            m_labEmptyNewSection.SetActive(true);
            return;
        }

        m_scrollView.gameObject.SetActive(true);
        m_labEmptyNewSection.SetActive(false);
        // SetGridTransform runs first so that every pooled card exists and is inactive before any
        // card is filled.
        SetGridTransform();
        CreateInitialiseLabEquipmentCardCreator();
        AllocateMemoryForCTAObjectArray();

        m_equipmentCardCreator.OnItemSelected = OnItemSelected;

        // cardsCounter advances only for cards that are shown, so a skipped armor leaves its
        // pooled object free for the next item.
        foreach (KeyValuePair<string, EquipmentBase> equipItem in m_equipmentList)
        {
            GameObject equipObj = m_equipItemsPool[cardsCounter].gameObject;

            if (m_labMgrController.LabManager.SelectedTab == eStoreTab.Armors)
            {
                // Armors whose zombie is marked to unlock on defeat get no card.
                if (m_labMgrController.LabManager.GetZombieConfig(((Equipment)equipItem.Value).ZombieKey).MyZombie.IsToUnlockOnDefeat)
                {
                    continue;
                }
            }

            m_equipmentCardCreator.SetEquipmentItem(equipObj, (Equipment)equipItem.Value, m_labMgrController.LabManager.SelectedTab);
            DecideCenterItem((Equipment)equipItem.Value, equipObj);
            cardsCounter++;

        }


        // When snapping, centring has to wait for the grid's reposition callback. Otherwise the
        // view is shown at once.
        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            m_gridEquipment.hideInactive = false;
            m_gridEquipment.onReposition = OnRepose;
            m_gridEquipment.Reposition();
        }
        else
        {
            OnScreenSet();
        }

        // The flag is cleared so that later rebuilds of this tab skip re-centring until something
        // sets it again.
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, false);
    }

    private void OnRepose()
    {
        // hideInactive was left false for the reposition, so it is restored before centring on
        // m_centerGameObject.
        m_gridEquipment.hideInactive = true;

        m_labScrollController.SetCenterOnChild(m_centerGameObject);

        OnScreenSet();
    }

    private void OnScreenSet()
    {
        m_scrollView.gameObject.SetActive(true);
        StartCTAOnSelectedCards(true);
    }

    private void CreateInitialiseLabEquipmentCardCreator()
    {
        m_equipmentCardCreator = new LabEquipmentCardCreator();
        m_equipmentCardCreator.LabMgrController = m_labMgrController;
        m_equipmentCardCreator.EquipmentPool = m_equipItemsPool;

    }

    public void SetSelectionTab(bool a_flag)
    {
        m_commonRoot.SetActive(a_flag);
    }

    /// <summary>
    /// Notifies the listener, which leads to OnClassChange and InitialiseCards for the player's
    /// equipped zombie class.
    /// </summary>
    private void DecideClassToBeSelectedInStore()
    {
        m_classToSelectInstore = m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyZombie.Type;

        m_classSelector.ToggleSelectedClass(m_classToSelectInstore, true); ;
    }

    /// <summary>
    /// Picks the card to centre and collects the cards that get the call-to-action effect. Every
    /// tab other than Weapons goes through the armor branch.
    /// </summary>
    private void DecideCenterItem(Equipment a_equipment, GameObject a_equipGO)
    {

        if (m_labMgrController.LabManager.SelectedTab == eStoreTab.Weapons)
        {
            // On the Weapons tab the first weapon card is the default centre.
            if (m_equipmentTobeHighlightedOnScreen == null)
            {
                m_equipmentTobeHighlightedOnScreen = a_equipment;
                m_centerGameObject = a_equipGO;
            }

            // During the weapon tutorial, cards for the equipped zombie's type get the
            // call-to-action effect. The equipped weapon's card takes over the centre when it is
            // reached.
            if (SecureData.GameManager.Instance.ISZombieWeaponFTUE && a_equipment.ZombieType == m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyZombie.Type)
            {

                if (m_equipmentTobeHighlightedOnScreen == null)
                {
                    m_equipmentTobeHighlightedOnScreen = a_equipment;
                    m_classSelector.ToggleSelectedClass(a_equipment.ZombieType, false);
                    m_centerGameObject = a_equipGO;

                }
                else if (a_equipment == m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyWeapon)
                {
                    m_equipmentTobeHighlightedOnScreen = a_equipment;
                    m_centerGameObject = a_equipGO;
                }

                m_cardsToBeGivenCTA.Add(a_equipGO.GetComponent<LabItemStructure>());
            }
        }
        else
        {
            // Cards whose ZombieKey matches the equipped zombie get the call-to-action effect. The
            // first such card becomes the centre, and the equipped armor's card replaces it when
            // it is reached.
            if (a_equipment.ZombieKey == m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyZombie.Key)
            {
                if (m_equipmentTobeHighlightedOnScreen == null)
                {
                    // The listener is not notified, because OnClassChange would rebuild the cards
                    // while this loop is still running over them.
                    m_classSelector.ToggleSelectedClass(a_equipment.ZombieType, false);
                    m_centerGameObject = a_equipGO;
                    m_equipmentTobeHighlightedOnScreen = a_equipment;

                }
                else if (a_equipment == m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyArmor)
                {
                    m_equipmentTobeHighlightedOnScreen = a_equipment;
                    m_centerGameObject = a_equipGO;
                }

                m_cardsToBeGivenCTA.Add(a_equipGO.GetComponent<LabItemStructure>());
            }
        }


    }

    /// <summary>
    /// Grows the pool to the largest per-class count, then deactivates every pooled card so that
    /// only filled cards appear.
    /// </summary>
    private void SetGridTransform()
    {
        int maxEquipCardsRequired = GetMaxCardsRequired();
        m_gridEquipment.hideInactive = false;

        m_equipItemsPool = m_gridEquipment.GetChildList();

        m_labScrollController.InitScrollController(m_equipItemsPool, m_scrollView, m_classSelector);
        if (m_initialItemsInList == 0)
        {
            // Recorded only once, while the value is still zero, so it keeps the grid's child
            // count from the first build.
            m_initialItemsInList = m_equipItemsPool.size;
        }
        if (m_equipItemsPool.size < maxEquipCardsRequired)
        {

            // Adds the shortfall. With 6 required and 4 existing, 2 cards are added and the list
            // is read again.
            for (int index = 0; index < maxEquipCardsRequired - m_equipItemsPool.size; index++)
            {
                NGUITools.AddChild(m_gridEquipment.gameObject, m_equipmentPrefAbs);
            }

            m_equipItemsPool = m_gridEquipment.GetChildList();
        }

        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            m_labScrollController.ReLeft();
            m_labScrollController.ResetScroll();
        }

        for (int i = 0; i < maxEquipCardsRequired; i++)
        {
            {
                m_equipItemsPool[i].gameObject.SetActive(false);
            }
        }

        for (int j = maxEquipCardsRequired; j < m_equipItemsPool.size; j++)
        {
            m_equipItemsPool[j].gameObject.SetActive(false);
        }

        m_gridEquipment.hideInactive = true;

    }

    /// <summary>
    /// Counts WeaponList entries per class and returns the largest count. Ties favour the earlier
    /// class, so brute 4, mauler 6 and stalker 2 gives 6.
    /// </summary>
    private int GetMaxCardsRequired()
    {
        int brute = 0;
        int mauler = 0;
        int stalker = 0;

        foreach (KeyValuePair<string, EquipmentBase> _equipment in m_labMgrController.LabManager.WeaponList)
        {
            if (((Equipment)_equipment.Value).ZombieType == SecureData.eZombieType.BRUTE)
            {
                brute += 1;
            }
            if (((Equipment)_equipment.Value).ZombieType == SecureData.eZombieType.MAULER)
            {
                mauler += 1;
            }
            if (((Equipment)_equipment.Value).ZombieType == SecureData.eZombieType.STALKER)
            {
                stalker += 1;
            }
        }

        if (brute >= mauler)
        {
            if (brute >= stalker)
            {
                return brute;
            }
            else
            {
                return stalker;
            }
        }
        else
        {
            if (mauler >= stalker)
            {
                return mauler;
            }
            else
            {
                return stalker;
            }
        }
    }

    private void AllocateMemoryForCTAObjectArray()
    {
        if (m_cardsToBeGivenCTA != null)
        {
            m_cardsToBeGivenCTA = null;
        }

        // Each build starts with an empty list, so call-to-action cards from the previous class
        // are not carried over.
        m_cardsToBeGivenCTA = new List<LabItemStructure>();
    }

    private void StartCTAOnSelectedCards(bool a_isToStart = true)
    {
        // Null until the first card build, so LeaveScreen can call this before any cards exist.
        if (m_cardsToBeGivenCTA != null)
        {
            for (int ctaCounter = 0; ctaCounter < m_cardsToBeGivenCTA.Count; ctaCounter++)
            {
                m_cardsToBeGivenCTA[ctaCounter].IsToStartCTAOnCard = a_isToStart;
            }
        }
    }

    /// <summary>
    /// Reached through the selector's listener. It re-arms snapping and stops the old
    /// call-to-action effect before rebuilding the cards for a_type.
    /// </summary>
    private void OnClassChange(SecureData.eZombieType a_type)
    {
        m_classToSelectInstore = a_type;
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, true);
        StartCTAOnSelectedCards(false);
        InitialiseCards();

    }

    private void OnItemSelected(LabItemStructure a_item)
    {
        // The flag and the cleared snap flag mean the detail view leaves without re-arming
        // snapping, and SetEquipmentScreen later rebuilds without resetting the class.
        m_ismovingToEquipDetail = true;
        SecureData.GameManager.Instance.MonitorSys.RemoveItemFromList(a_item.Key);
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, false);
        m_labMgrController.OnItemSelectedFromSelectionScreen(m_labMgrController.LabManager.SelectedTab, a_item);
    }

    /// <summary>
    /// Deactivates every entry from a_index to the end of a_list.
    /// </summary>
    private void SetUnusedObjects(int a_index, BetterList<Transform> a_list)
    {
        for (int index = a_index; index < a_list.size; index++)
        {
            a_list[index].gameObject.SetActive(false);
        }
    }

    private void CleanUsedObjectsEquipment()
    {
        if (m_equipItemsPool != null)
        {
            for (int index = 0; index < m_equipItemsPool.size; index++)
            {
                if (m_equipItemsPool[index] != null)
                {
                    LabEquipmentItemStructure obj = (LabEquipmentItemStructure)m_equipItemsPool[index].gameObject.GetComponent<LabItemStructure>();
                    obj.Clean();
                    if (obj != null && obj.Equipment != null)
                    {
                        obj.Equipment.UpgradeDeliveredCallback = null;
                    }

                    // Cards past the recorded initial count are destroyed and the rest stay in the
                    // pool.
                    if (index > m_initialItemsInList)
                    {
                        NGUITools.Destroy(obj.gameObject);
                    }
                }
            }
        }
    }
}
