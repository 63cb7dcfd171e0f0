using SecureData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Controller to manage Zombies and its signage in LAb UI.
/// </summary>
public class LabSelectionScreenController : UIControllerBase
{
    #region TALLAVIA_GENERATED_MEMBERS - Do not move this region
    // Fields
    private eZombieType m_currentSelectedClass;
    #endregion // TALLAVIA_GENERATED_MEMBERS

    #region Members

    /// <summary>
    /// The color of the pack when Melee Pack is the item displayed.
    /// </summary>
    [SerializeField]
    private Color m_meleePackColor;

    /// <summary>
    /// The scroll view.
    /// </summary>
    [SerializeField]
    private UIScrollView m_scrollView;

    /// <summary>
    /// The grid zombies.
    /// </summary>
    [SerializeField]
    private UIGrid m_gridZombies;

    /// <summary>
    /// The zombie pref abs.
    /// </summary>
    [SerializeField]
    private GameObject m_zombiePrefAbs;

    /// <summary>
    /// The class selector.
    /// </summary>
    [SerializeField]
    private LabClassSelector m_classSelector;

    /// <summary>
    /// The common root.
    /// </summary>
    [SerializeField]
    private GameObject m_commonRoot;

    /// <summary>
    /// The lab manager controller.
    /// </summary>
    [SerializeField]
    private LabManagerController m_labMgrController;

    /// <summary>
    /// The lab scroll controller.
    /// </summary>
    [SerializeField]
    private LabScrollController m_labScrollController;

    /// <summary>
    /// The lab empty new section.
    /// </summary>
    [SerializeField]
    private GameObject m_labEmptyNewSection;

    /// <summary>
    /// The m_grid items transform.
    /// </summary>
    private BetterList<Transform> m_gridItemsTransform;

    /// <summary>
    /// The M_center game object.
    /// </summary>
    private GameObject m_centerGameObject;

    /// <summary>
    /// The M_zombie card creator.
    /// </summary>
    private LabZombieCardCreator m_zombieCardCreator;

    /// <summary>
    /// The M_zombie config tobe highlighted.
    /// </summary>
    private AbstractZombieConfig m_zombieConfigTobeHighlighted;

    /// <summary>
    /// The cards to be given cta.
    /// </summary>
    private List<LabItemStructure> m_cardsToBeGivenCTA;

    /// <summary>
    /// The m_initial items in list.
    /// </summary>
    private int m_initialItemsInList;

    /// <summary>
    /// The M_zombie class list.
    /// </summary>
    private Dictionary<string, AbstractZombieConfig> m_zombieClassList;

    /// <summary>
    /// The class to select instore.
    /// </summary>
    private eZombieType m_classToSelectInstore;

    /// <summary>
    /// The m_ismoving to zombie detail.
    /// </summary>
    private bool m_ismovingToZombieDetail;

    /// <summary>
    /// The display call.
    /// </summary>
    public System.Action<eZombieType> StoreFtueCall;

    /// <summary>
    /// The display call on class change.
    /// </summary>
    public System.Action<eZombieType, bool> StoreFtueCallOnClassChange;

    /// <summary>
    /// The time delay.
    /// </summary>
    [SerializeField]
    private float m_delay = 0.1f;

    #endregion

    #region Properties

    /// <summary>
    /// Sets the lab controller.
    /// </summary>
    public LabManagerController LabController
    {
        set
        {
            m_labMgrController = value;
        }
    }
    #endregion

    #region MonoBehaviour methods

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        // Each registration here is undone in OnDisable. The FTUE subscription is added and
        // removed under the same ISZombieStoreFTUE check.
        m_classSelector.RegisterCallbackOnZombieTypeSelection(OnClassChange);
        if (GameManager.Instance.ISZombieStoreFTUE)
        {
            StoreFtueCallOnClassChange += m_classSelector.ToggleSelectedClass;
        }

    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    private void OnDisable()
    {
        // The creator is null until cards have been built, and again after LeaveScreen.
        if (m_zombieCardCreator != null)
        {
            m_zombieCardCreator.RemoveTimerCallBack();
        }

        m_classSelector.UnRegisterCallbackOnZombieTypeSelection(OnClassChange);

        if (GameManager.Instance.ISZombieStoreFTUE)
        {
            StoreFtueCallOnClassChange -= m_classSelector.ToggleSelectedClass;
        }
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
    private void OnDestroy()
    {
        m_classSelector.UnRegisterCallbackOnZombieTypeSelection(OnClassChange);
        m_cardsToBeGivenCTA = null;
    }

    #endregion

    #region Public

    /// <summary>
    /// Sets the zombie screen.
    /// </summary>
    public void SetZombieScreen()
    {
        // The highlight target and the bio flag are cleared on every entry, so neither carries
        // over from the previous visit.
        m_zombieConfigTobeHighlighted = null;
        m_ismovingToZombieDetail = false;

        //To be defined only once when screen is new.Else its defined on BACK button from bio.
        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            // Cards from an earlier build must not keep their CTA after the selector is reset.
            m_cardsToBeGivenCTA = null;
            m_classSelector.Reset();
            DecideClassToBeSelectedInStore();
        }
        else
        {
            //Initialise cards.
            InitialiseCards();
        }
    }

    /// <summary>
    /// Initialises the cards.
    /// </summary>
    private void InitialiseCards()
    {
        // This counts grid slots used, not zombies. A zombie can take more than one slot, because
        // AddMellePack returns the next free index.
        int finalIndex = 0;
        m_centerGameObject = null;
        m_zombieConfigTobeHighlighted = null;

        m_zombieClassList = m_labMgrController.LabManager.GetAllZombiesOfTypeArrangedInPurchaseStatus(m_classToSelectInstore);
        // An empty class returns before the grid and the snap flag are touched, so the snap flag
        // keeps its previous value.
        if (m_zombieClassList.Count == 0)
        {
            m_labEmptyNewSection.SetActive(true);
            m_scrollView.gameObject.SetActive(false);
            return;
        }

        m_labEmptyNewSection.SetActive(false);
        m_scrollView.gameObject.SetActive(true);

        //Set grid transforms
        SetGridTransform();

        // Initialise the item creator.
        CreateInitialiseLabZOmbieCardCreator();

        // allocate the memory required to store the object that needs CTA.
        AllocateMemoryForCTAObjectArray();

        foreach (var item in m_zombieClassList)
        {
            //Ifthis is blast and throw dont show.
            if (item.Value.MyZombie.IsToUnlockOnDefeat)
            {
                continue;
            }

            GameObject zombieCard;
            // Existing grid children are reused by index. Only slots beyond the current child list
            // are appended by the creator.
            if (finalIndex > m_gridItemsTransform.size - 1)
            {
                zombieCard = m_zombieCardCreator.AddItemInGrid();
            }
            else
            {
                zombieCard = m_gridItemsTransform[finalIndex].gameObject;
            }

            //Set the card with the config.
            m_zombieCardCreator.SetZombieItem(zombieCard, item.Value);

            //Check and decide if a card shud be given CTA 
            DecideCTAandSnappingCard(item.Value, zombieCard);

            finalIndex++;

            // Only unlocked zombies may be followed by melee pack cards, which take the slots
            // after them.
            if (!item.Value.MyZombie.IsLocked)
            {
                finalIndex = m_zombieCardCreator.AddMellePack(item.Value, m_gridItemsTransform, finalIndex);
            }
        }

        //Now Here we'd need to snap the card chosen.
        //Here we also need to do the needful with scroll view.

        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            // Inactive cards are included while the grid repositions. OnRepose restores
            // hideInactive and centres on the chosen card when the grid reports repositioning.
            m_gridZombies.hideInactive = false;

            // when changing to this repose on snap.
            m_gridZombies.onReposition = OnRepose;
            m_gridZombies.Reposition();
        }
        else
        {
            OnScreenSet();
        }

        // Clearing the flag makes the next SetZombieScreen rebuild this class without re-deciding
        // it, unless LeaveScreen or OnClassChange sets the flag again.
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, false);

        // The list is read again because AddItemInGrid may have appended children. The scroll
        // controller must index the same list.
        m_gridItemsTransform = m_gridZombies.GetChildList();
        m_labScrollController.GridItemsTransform = m_gridItemsTransform;

    }

    /// <summary>
    /// Called when [repose change].
    /// </summary>
    private void OnRepose()
    {
        // Spare cards were deactivated in SetGridTransform. Hiding inactive children again keeps
        // them out of later layouts.
        m_gridZombies.hideInactive = true;
        m_labScrollController.SetCenterOnChild(m_centerGameObject);
        OnScreenSet();
    }

    /// <summary>
    /// Last call to complete resposition of the screen elements.
    /// </summary>
    private void OnScreenSet()
    {
        // CTA is started last, once the scroll view is active again.
        m_scrollView.gameObject.SetActive(true);

        //To be given cta - PS. Should be given after m_gridZombies.enabled = true
        StartCTAOnSelectedCards();
    }

    /// <summary>
    /// Decides the class to be selected in store.
    /// </summary>
    private void DecideClassToBeSelectedInStore()
    {
        // Priority order is: the highlighted key (the string "NULL" means none), then the preset
        // type (MAX means none), then the equipped zombie. If the key is set but no config is
        // found, the class keeps its previous value and the later branches are not tried.
        MenuConfig config = GameManager.Instance.MenuConfigObj;

        //When player just completed wrangle missions and unlocked use same zobie to power himself up.
        if (config.ZombieKeyToBeHightlightdInStore != "NULL")
        {
            AbstractZombieConfig item = m_labMgrController.LabManager.GetZombieConfig(config.ZombieKeyToBeHightlightdInStore);
            if (item != null)
            {
                m_classToSelectInstore = item.MyZombie.Type;
            }
        }
        else if (config.ZombieTypeToBeSelectedInStore != eZombieType.MAX)
        {
            m_classToSelectInstore = config.ZombieTypeToBeSelectedInStore;
        }
        else
        {
            if (m_labMgrController.LabManager.PlayerEquippedZombieConfig != null)
            {
                //Fix max to decide which class and enable the class related to it on the lab
                m_classToSelectInstore = m_labMgrController.LabManager.PlayerEquippedZombieConfig.MyZombie.Type;
            }
        }

        // During the store FTUE this overrides every choice above.
        if (GameManager.Instance.ISZombieStoreFTUE)
        {
            m_classToSelectInstore = eZombieType.STALKER;
        }

        m_classSelector.ToggleSelectedClass(m_classToSelectInstore, true);
    }

    /// <summary>
    /// Decides the cta and snap to the required card.
    /// </summary>
    /// <param name="a_config">A_config.</param>
    /// <param name="a_zombieCard">A_zombie card.</param>
    private void DecideCTAandSnappingCard(AbstractZombieConfig a_config, GameObject a_zombieCard)
    {
        // The rules are checked per card in list order. The key match wins its card. Every card of
        // the preset type gets CTA, but only the best one becomes the centre. The equipped card
        // always takes the centre when it is reached. Any card takes the centre if none is set
        // yet.
        MenuConfig config = GameManager.Instance.MenuConfigObj;

        // highlight a zombie when it is recently unlocked or select a new zombie 
        if (a_config.MyZombie.Key == config.ZombieKeyToBeHightlightdInStore)
        {
            m_zombieConfigTobeHighlighted = a_config;
            m_centerGameObject = a_zombieCard;

            // this zombie needs to be given CTA
            m_cardsToBeGivenCTA.Add(a_zombieCard.GetComponent<LabItemStructure>());
        }
        else if (a_config.MyZombie.Type == config.ZombieTypeToBeSelectedInStore)
        {
            //IF the object to be highlighted is not yet assigned or the current zombie is purchased and the previous is not in proper priority since we need to show the purchased zombies before not owned ones.
            //OR if both are purchased but the current zombie is higher level

            if (m_zombieConfigTobeHighlighted == null || (a_config.MyZombie.IsPurchased && !m_zombieConfigTobeHighlighted.MyZombie.IsPurchased) || (a_config.MyZombie.IsPurchased && m_zombieConfigTobeHighlighted.MyZombie.IsPurchased && a_config.MyZombie.ZombieLevel > m_zombieConfigTobeHighlighted.MyZombie.ZombieLevel))
            {
                // Purchased beats not purchased, and among purchased cards the higher ZombieLevel
                // wins. On a tie the earlier card stays.
                m_zombieConfigTobeHighlighted = a_config;
                m_centerGameObject = a_zombieCard;
            }

            // this zombie needs to be given CTA
            m_cardsToBeGivenCTA.Add(a_zombieCard.GetComponent<LabItemStructure>());
        }
        else if (a_config == m_labMgrController.LabManager.PlayerEquippedZombieConfig)
        {
            // This assignment is unconditional, so the equipped card replaces a centre chosen by
            // an earlier card.
            m_centerGameObject = a_zombieCard;
            m_zombieConfigTobeHighlighted = a_config;
        }
        else if (m_centerGameObject == null)
        {
            // As a fallback the first shown card becomes the centre, so the centre is non-null
            // whenever at least one card is built.
            m_centerGameObject = a_zombieCard;
            m_zombieConfigTobeHighlighted = a_config;
        }

    }

    /// <summary>
    /// Sets the selection tabs displaying of classes commons elements of the store.
    /// </summary>
    /// <param name="a_flag">If set to <c>true</c> a_flag.</param>
    public void SetSelectionTab(bool a_flag)
    {
        m_commonRoot.SetActive(a_flag);
    }

    /// <summary>
    /// Creates the card items in the grid.
    /// </summary>
    private void CreateInitialiseLabZOmbieCardCreator()
    {

        // Create if not created before.
        if (m_zombieCardCreator == null)
        {
            // The creator survives rebuilds but is dropped in LeaveScreen, so a fresh one is made
            // after leaving.
            m_zombieCardCreator = new LabZombieCardCreator();
        }

        // These are reassigned on every build, because SetGridTransform replaces the child list
        // instance.
        m_zombieCardCreator.Grid = m_gridZombies;
        m_zombieCardCreator.GridItemsTransform = m_gridItemsTransform;
        m_zombieCardCreator.LabMgrController = m_labMgrController;
        m_zombieCardCreator.ZombiePrefAB = m_zombiePrefAbs;
        m_zombieCardCreator.OnItemSelected = OnItemSelected;
    }

    /// <summary>
    /// Removes the cards from the grid.
    /// </summary>
    public void LeaveScreen()
    {
        if (m_zombieCardCreator != null)
        {
            // CTA is stopped before the list is dropped, and the grid is cleaned only after the
            // creator is released.
            m_zombieCardCreator.RemoveTimerCallBack();
            m_zombieCardCreator.OnItemSelected = null;
            m_zombieCardCreator = null;
        }

        // The snap flag is set only when not heading to the bio. A fresh entry then re-decides the
        // class, while returning from the bio rebuilds the same class.
        if (!m_ismovingToZombieDetail)
        {
            m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, true);
        }

        StartCTAOnSelectedCards(false);

        m_cardsToBeGivenCTA = null;

        CleanUsedObjectsZombies();
        m_labScrollController.ResetScroll();
    }

    /// <summary>
    /// Sets the grid transform.
    /// </summary>
    private void SetGridTransform()
    {
        // This is the card count of the largest class, so one grid can hold any class.
        int maxCardsRequired = GetMaxCardsRequired();

        m_gridZombies.hideInactive = false;
        m_gridItemsTransform = m_gridZombies.GetChildList();

        //SInce we are havinng the same grid we need to have the same child list.
        m_labScrollController.InitScrollController(m_gridItemsTransform, m_scrollView, m_classSelector);

        // This records the grid's child count only the first time, while it is still zero.
        // CleanUsedObjectsZombies keeps children up to this index.
        if (m_initialItemsInList == 0)
        {
            m_initialItemsInList = m_gridItemsTransform.size;
        }

        if (m_gridItemsTransform.size < maxCardsRequired)
        {
            // The list is not refreshed inside the loop, so the bound stays fixed. For example, 4
            // children and 7 required adds 3 children.
            for (int i = 0; i < (maxCardsRequired - m_gridItemsTransform.size); i++)
            {
                NGUITools.AddChild(m_gridZombies.gameObject, m_zombiePrefAbs);
            }
            m_gridItemsTransform = m_gridZombies.GetChildList();
        }

        //RE SETTING PHASE

        if (m_labMgrController.IsToSnapCard(m_labMgrController.LabManager.SelectedTab))
        {
            m_labScrollController.ReLeft();

            //Reset scroll is set all cards to be deactivated, but since fullyloadzombieData is not called to load, it wont be loaded.
            m_labScrollController.ResetScroll();
        }

        //Deactivating all the cards.
        for (int i = 0; i < maxCardsRequired; i++)
        {
            // After topping up, the two loops together deactivate every child of the grid.
            m_gridItemsTransform[i].gameObject.SetActive(false);
        }

        for (int i = maxCardsRequired; i < m_gridItemsTransform.size; i++)
        {
            m_gridItemsTransform[i].gameObject.SetActive(false);
        }

        m_gridZombies.hideInactive = true;
    }

    /// <summary>
    /// Gets the max cards required.
    /// </summary>
    /// <returns>The max cards required.</returns>
    private int GetMaxCardsRequired()
    {
        // Each zombie counts one card. A zombie that is unlocked but not purchased counts a second
        // card for its melee pack. For example, 3 stalkers with one of them unlocked and
        // unpurchased gives 4. Zombies skipped in InitialiseCards are still counted here.
        int stalker = 0;
        int mauler = 0;
        int immolator = 0;

        foreach (var item in m_labMgrController.LabManager.AllZombieConfigList)
        {
            if (item.Value.MyZombie.Type == eZombieType.STALKER)
            {
                stalker++;
                if (!item.Value.MyZombie.IsLocked && !item.Value.MyZombie.IsPurchased)
                {
                    stalker++;
                }
            }

            if (item.Value.MyZombie.Type == eZombieType.MAULER)
            {
                mauler++;
                if (!item.Value.MyZombie.IsLocked && !item.Value.MyZombie.IsPurchased)
                {
                    mauler++;
                }
            }

            if (item.Value.MyZombie.Type == eZombieType.IMMOLATOR)
            {
                immolator++;
                if (!item.Value.MyZombie.IsLocked && !item.Value.MyZombie.IsPurchased)
                {
                    immolator++;
                }
            }
        }

        // This returns the largest of the three counts. Ties return the same value from either
        // side.
        if (stalker >= mauler)
        {
            return stalker >= immolator ? stalker : immolator;
        }
        else
        {
            return mauler >= immolator ? mauler : immolator;
        }
    }

    /// <summary>
    /// Allocates the memory for CT aO bject array.
    /// </summary>
    private void AllocateMemoryForCTAObjectArray()
    {
        if (m_cardsToBeGivenCTA != null)
        {
            m_cardsToBeGivenCTA = null;
        }

        // Each build starts a new list, so cards flagged in an earlier build are no longer reached
        // by StartCTAOnSelectedCards.
        m_cardsToBeGivenCTA = new List<LabItemStructure>();
    }

    /// <summary>
    /// Starts the cta on selected cards.
    /// </summary>
    /// <param name="a_isToStart">If set to <c>true</c> a_is to start.</param>
    private void StartCTAOnSelectedCards(bool a_isToStart = true)
    {
        // The list is null after LeaveScreen or OnDestroy, and then nothing is toggled.
        if (m_cardsToBeGivenCTA != null)
        {
            for (int i = 0; i < m_cardsToBeGivenCTA.Count; i++)
            {
                m_cardsToBeGivenCTA[i].IsToStartCTAOnCard = a_isToStart;
            }
        }
    }

    /// <summary>
    /// Gets the melee pack count.
    /// </summary>
    /// <returns>The melee pack count.</returns>
    public int GetMeleePackCount()
    {
        int mellePack = 0;
        // This requires InitialiseCards to have filled m_zombieClassList. It counts every melee
        // pack config of each unlocked, unpurchased zombie in the current class.
        foreach (var item in m_zombieClassList)
        {
            if (!item.Value.MyZombie.IsLocked && !item.Value.MyZombie.IsPurchased)
            {
                Dictionary<string, AbstractZombieConfig> tList = m_labMgrController.MeleePackManager.GetConfigsForZombieKey(item.Value.MyZombie.Key);

                foreach (var item2 in tList)
                {
                    mellePack++;
                }
            }
        }

        return mellePack;
    }
    #endregion

    #region Private

    /// <summary>
    /// Raises the item selected event.
    /// </summary>
    /// <param name="a_itemKey">A_item key.</param>
    private void OnItemSelected(LabItemStructure a_itemKey)
    {
        // Setting this makes LeaveScreen keep the snap flag off, so coming back from the bio
        // rebuilds this class as it was.
        m_ismovingToZombieDetail = true;
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, false);

        //Remove Monitor entry
        GameManager.Instance.MonitorSys.RemoveItemFromList(a_itemKey.Key);

        //Move to Zombie bio screen
        m_labMgrController.OnItemSelectedFromSelectionScreen(eStoreTab.Zombies, a_itemKey);
    }

    /// <summary>
    /// Raises the class change event.
    /// </summary>
    /// <param name="a_type">The zombie type.</param>
    private void OnClassChange(eZombieType a_type)
    {
        //As already we have a method on close screen, this is  to be done here as we dont get a call.
        m_labScrollController.ResetScroll();

        // The class must be stored before InitialiseCards reads it. The snap flag is set so the
        // rebuild recentres. CTA on the old cards is stopped before their list is replaced.
        m_classToSelectInstore = a_type;
        m_labMgrController.SetIsToSnapArray(m_labMgrController.LabManager.SelectedTab, true);
        StartCTAOnSelectedCards(false);
        InitialiseCards();

        if (StoreFtueCall != null && GameManager.Instance.ISZombieStoreFTUE)
        {
            StoreFtueCall(a_type);
        }
    }

    /// <summary>
    /// Sets the unused objects.
    /// </summary>
    /// <param name="a_index">A_index.</param>
    /// <param name="a_list">A_list.</param>
    private void SetUnusedObjects(int a_index, BetterList<Transform> a_list)
    {
        //set any unused objects to false to prevent them being touched
        for (int i = a_index; i < a_list.size; i++)
        {
            // An a_index at or past the list size deactivates nothing.
            a_list[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Cleans the used objects zombies.
    /// </summary>
    private void CleanUsedObjectsZombies()
    {
        // The grid is left with hideInactive false. Every non-null child must carry
        // LabZombieItemStructure, or Clean is called on null.
        m_gridZombies.hideInactive = false;
        if (m_gridItemsTransform != null)
        {
            //We need to loop in reverse so that we do not miss the one that we need to delete
            for (int i = m_gridItemsTransform.size - 1; i >= 0; i--)
            {
                if (m_gridItemsTransform[i] != null)
                {
                    LabZombieItemStructure nItem = m_gridItemsTransform[i].gameObject.GetComponent<LabZombieItemStructure>();
                    nItem.Clean();

                    //Likely not destroy the work Indices. since new added ones are going to be destroyed i will take only new ones into consideration
                    if (i > m_initialItemsInList)
                    {
                        // Only indices strictly above m_initialItemsInList are destroyed. For
                        // example, with 5 recorded, indices 0 to 5 are kept and 6 onward are
                        // destroyed.
                        NGUITools.Destroy(nItem.gameObject);
                    }
                }
            }
        }
    }
    #endregion
}
