/*
 * Drives the in-app purchase menu state. OnInit links this controller to the shared store object.
 * Each OnEnter makes sure billing is started, fills or refreshes the product list of every
 * StoreScreen, and shows the screen for the requested tab. Tab clicks go through ButtomClick to
 * SetScreenActive, which keeps only the matching screen visible. m_IapStore is shared with the
 * rest of the game and calls back into this controller, so OnInit must run before OnEnter and
 * before any pause or focus event reaches this component; m_tweenAnim drives the enter and leave
 * transitions.
 */
using RG.IAP;
using SecureData;
using UnityEngine;

public class IAPStateController : UIControllerBase
{
    [SerializeField]
    private UIPlayTween m_tweenAnim;
    [SerializeField]
    private StoreScreen[] m_storeScreen;

    [SerializeField]
    private GameObject m_GoldButton;
    [SerializeField]
    private GameObject m_SilverButton;
    [SerializeField]
    private GameObject m_FreeButton;
    [SerializeField]
    private GameObject m_MoreGameButton;
    [SerializeField]
    private GameObject m_PackButton;
    [SerializeField]
    private IAPTabControl m_IAPTabcontrol;


    [SerializeField]
    private GameObject m_GoldSaleTag;
    [SerializeField]
    private GameObject m_SilverSaleTag;
    [SerializeField]
    private GameObject m_PackSaleTag;

    /// <summary>
    /// Holds the last tab button picked; OnEnter chooses it from the state's requested tab, and
    /// ButtomClick overwrites it.
    /// </summary>
    private GameObject m_selectedButton;

    private string m_silverMaterialPath = "IAPTexture/IAPSilver";
    private string m_goldMaterialPath = "IAPTexture/IAPGold";

    private Store m_IapStore;
    /// <summary>
    /// Stays false until the first SetDataToGrid() and decides whether OnEnter builds the lists or
    /// only refreshes them.
    /// </summary>
    private bool m_ISSetDataGrid;
       
    private void Start()
    {
        // Every tab button shares one handler, which reads the tab type from the clicked object's
        // IAPTabButton.
        UIEventListener.Get(m_GoldButton).onClick += ButtomClick;
        UIEventListener.Get(m_SilverButton).onClick += ButtomClick;
        UIEventListener.Get(m_FreeButton).onClick += ButtomClick;
        UIEventListener.Get(m_MoreGameButton).onClick += ButtomClick;
        UIEventListener.Get(m_PackButton).onClick += ButtomClick;
    }

    private void Update()
    {

            }

    void OnDestroy()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // m_IapStore is only set in OnInit, so a pause event that arrives before OnInit meets a
        // null store.
        m_IapStore.OnApplicationPause(pauseStatus);
        
        // On resume, billing is started again if it never finished initialising and a connection
        // exists; with no connection it stays off until the next resume or OnEnter.
        if (!pauseStatus)
        {
            if (!Unibiller.Initialised)
            {
                if (Utility.CheckInternetConnection())
                {
                    Unibiller.Initialise();
                }
            }
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        m_IapStore.OnApplicationFocus(focusStatus);
    }

    #region UFZStore Callbacks

    public void SetDefaultTabScreen()
    {
    }

    public void PopulateScreen()
    {
    }
    #endregion


    #region UIState Callbacks VIRTUAL METHODS

    //Indicates that the state is about to start the enter animation transition
    public override void OnEnterAnimationStart()
    {
        // The handler removes itself when the tween finishes, so each Play call fires it once
        // instead of stacking listeners.
        EventDelegate.Add(m_tweenAnim.onFinished, OnEnterAnimationEnd);
        m_tweenAnim.Play(true);
    }

    //Indicates that the state has finished the enter animation transition
    public override void OnEnterAnimationEnd()
    {
        EventDelegate.Remove(m_tweenAnim.onFinished, OnEnterAnimationEnd);
    }

    //Indicates that the state is about to start the leave animation transition
    public override void OnLeaveAnimationStart()
    {
        EventDelegate.Add(m_tweenAnim.onFinished, OnLeaveAnimationEnd);
        m_tweenAnim.Play(false);
    }

    //Indicates that the state has finished the leave animation transition
    public override void OnLeaveAnimationEnd()
    {
        EventDelegate.Remove(m_tweenAnim.onFinished, OnLeaveAnimationEnd);
        // The object is hidden only after the leave tween finishes, so the animation stays visible
        // while it plays.
        gameObject.SetActive(false);
    }

    #endregion

    #region main state method
    public void OnInit()
    {
        gameObject.SetActive(false);
        m_selectedButton = m_GoldButton;
        m_IapStore = SecureData.GameManager.Instance.GetIAPStore;
        m_IapStore.IapControl = this;
        // The popup manager is looked up by object name, so a scene without an object called
        // PopUpManager fails here.
        m_IapStore.m_popUpManager = GameObject.Find("PopUpManager").GetComponent<RG.POPUP.PopUpManager>();
    }

    public void OnEnter()
    {
        if (!Unibiller.Initialised)
        {
            if (Utility.CheckInternetConnection())
            {
                Unibiller.Initialise();
            }
        }

        Debug.Log("--------FUSEBOXX Preload store---------------");
        FuseSDK.PreloadAdForZoneID("YOUR_FUSE_ZONE_ID");

        gameObject.SetActive(true);
        // The requested tab maps to its button; any other value, such as MoreGames, falls back to
        // the gold button.
        if ((m_stateBase as IAPState).SelectIAPTab == eIAPTabs.GoldCoins)
        {
            m_selectedButton = m_GoldButton;
        }
        else if ((m_stateBase as IAPState).SelectIAPTab == eIAPTabs.Packs)
        {
            m_selectedButton = m_PackButton;
        }
        else if ((m_stateBase as IAPState).SelectIAPTab == eIAPTabs.FreeCoins)
        {
            m_selectedButton = m_FreeButton;
        }
        else if ((m_stateBase as IAPState).SelectIAPTab == eIAPTabs.SilverCoins)
        {
            m_selectedButton = m_SilverButton;
        }
        else
        {
            m_selectedButton = m_GoldButton;
        }

        // Pricing data is requested only while the store reports its list as not yet initialised;
        // InitialisedStore is called on every entry.
        if (!m_IapStore.IsInitialisedDataList)
            m_IapStore.UpdatePricingToolData();


        m_IapStore.InitialisedStore();

        // The first entry builds every list from the store; later entries only refresh the items
        // already created.
        if (!m_ISSetDataGrid)
            SetDataToGrid();
        else
            updateGrid();
        if (m_selectedButton != null)
        {
            IAPTabButton tabButton = m_selectedButton.GetComponent<IAPTabButton>();
            if (tabButton != null)
            {
                m_IAPTabcontrol.ChangeTabValue(tabButton);
                SetScreenActive(tabButton.TabButton);
				// SetScreenActive has already set the matching screen's start time to 0.1 and
				// started its animation; the first screen's start time is then set to 0.5,
				// whatever tab was picked.
				m_storeScreen[0].m_playAnimation.m_PlayStartTime = 0.5f;
            }
        }

        // Sale tags are recomputed on every entry from the store's current offer counts.
        UpdateSaleTag();
    }

    public void OnLeave()
    {
        gameObject.SetActive(false);
    }

    #endregion

    #region Helper

    private void updateGrid()
    {
        foreach (StoreScreen screen in m_storeScreen)
        {
            switch (screen.m_ScreenType)
            {
                case eIAPTabs.GoldCoins:
                    // The four product tabs refresh their lists alike; MoreGames has no list and
                    // is skipped.
                    screen.UpdtaeList();
                    break;
                case eIAPTabs.SilverCoins:
                    screen.UpdtaeList();
                    break;
                case eIAPTabs.FreeCoins:
                    screen.UpdtaeList();
                    break;
                case eIAPTabs.Packs:
                    screen.UpdtaeList();
                    break;
                case eIAPTabs.MoreGames:

                    break;
            }
        }
    }
    
    private void SetDataToGrid()
    {
        foreach (StoreScreen screen in m_storeScreen)
        {
            switch (screen.m_ScreenType)
            {
                case eIAPTabs.GoldCoins:
                    screen.SetProductList = m_IapStore.GetGoldList;
                    screen.CreateList();
                    break;
                case eIAPTabs.SilverCoins:
                    screen.SetProductList = m_IapStore.GetSilverList;
                    screen.CreateList();
                    break;
                case eIAPTabs.FreeCoins:
                    screen.SetProductList = m_IapStore.GetFreeList;
                    screen.CreateList();
                    break;
                case eIAPTabs.Packs:
                    screen.SetProductList = m_IapStore.GetPackList;
                    screen.CreateList();
                    break;
                case eIAPTabs.MoreGames:

                    break;
            }
            // Every screen is hidden after it is built, including MoreGames; OnEnter then shows
            // only the selected one.
            screen.m_Root.SetActive(false);

        }
        // Later OnEnter calls take the updateGrid path instead of rebuilding.
        m_ISSetDataGrid = true;
    }

    public void SetDataToGrid(eIAPTabs ScreenType)
    {
        foreach (StoreScreen screen in m_storeScreen)
        {
            if (screen.m_ScreenType == ScreenType)
            {
                // Only Packs is rebuilt here; any other type passes through unchanged.
                switch (ScreenType)
                {
                    case eIAPTabs.Packs:
                        {
                            Debug.Log("******SetDataToGrid  packs ");
                            // The order matters: the store's pack data is refreshed first, then
                            // old items and their animation entries are removed, and only then are
                            // new items created and laid out again.
                            m_IapStore.UpdatePackList();
                            screen.SetProductList = m_IapStore.GetPackList;
                            screen.Remove();
                            screen.m_playAnimation.Remove();
                            screen.CreateList();
                            screen.RepostionList();
                        }

                        break;
                    default:
                        break;
                }
            }
        }
    }



    private void SetScreenActive(eIAPTabs _TabType)
    {
        foreach (StoreScreen screen in m_storeScreen)
        {
            if (screen.m_ScreenType == _TabType)
            {
                // The matching screen gets the placement callback and a short start delay before
                // it is shown and animated, and every other screen is hidden. Two screens that
                // share a type would both show.
                screen.CallPlacementAction = OnPlacementEvent;
                screen.m_playAnimation.m_PlayStartTime = 0.1f;
                screen.m_Root.SetActive(true);
				screen.playAnimation();
            }
            else
            {
                screen.m_Root.SetActive(false);
            }
        }
    }

    private void ButtomClick(GameObject _obj)
    {
        // Only the screen is switched here, not the tab highlight; NavigateToGoldTab calls
        // ChangeTabValue first so both follow. A clicked object without an IAPTabButton still
        // becomes the selected button.
        IAPTabButton tabButton = _obj.GetComponent<IAPTabButton>();
        if (tabButton != null)
        {
            Debug.Log("TAB NAME :  " + tabButton.TabButton);

            SetScreenActive(tabButton.TabButton);

            AnalyticsEventHandler.Store_Tap(tabButton.TabButton.ToString());
        }
        m_selectedButton = _obj;
    }

    public void NavigateToGoldTab(SecureData.eCurrencyType currency)
    {
        // Only the gold and silver currencies have a tab to go to; any other currency leaves the
        // screen unchanged.
        switch (currency)
        {
            case eCurrencyType.CURRENCY_GOLD_COINS:

                IAPTabButton goldTabButton = m_GoldButton.GetComponent<IAPTabButton>();
                if (goldTabButton != null)
                {
                    m_IAPTabcontrol.ChangeTabValue(goldTabButton);
                    ButtomClick(m_GoldButton);
                }
                break;

            case eCurrencyType.CURRENCY_SILVER_COINS:

                IAPTabButton silverTabButton = m_SilverButton.GetComponent<IAPTabButton>();
                if (silverTabButton != null)
                {
                    m_IAPTabcontrol.ChangeTabValue(silverTabButton);
                    ButtomClick(m_SilverButton);
                }
                break;
        }

    }

    public void PlayVFX(eCurrencyType _type)
    {
        // GetMenuUIController returns null when the menu controller is not a MainMenuUIController,
        // so this call needs the main menu.
        GetMenuUIController().TopBarController.PlayCurrencyGainVFX(_type);
    }

    public void updateTopBar()
    {
        GetMenuUIController().UpdateTopBar();
    }

    void OnPlacementEvent(eIAPTabs _TabType)
    {
        // Only the gold and silver tabs request placement content; other tabs do nothing.
        switch (_TabType)
        {
            case eIAPTabs.GoldCoins:
                AddPlacement.Instance.ContentRequest("iap_gold");
                break;
            case eIAPTabs.SilverCoins:
                AddPlacement.Instance.ContentRequest("iap_silver");
                break;
            default:
                break;
        }
    }

    public MainMenuUIController GetMenuUIController()
    {
        return m_stateBase.MenuController as MainMenuUIController;
    }
    #endregion

    #region UpdateSale Tag

    public void UpdateSaleTag()
    {
        // All three tags are cleared first, then each is shown only if the store reports at least
        // one item on offer in that category. For example, gold 2, silver 0 and packs 1 shows the
        // gold and pack tags.
        m_GoldSaleTag.SetActive(false);
        m_SilverSaleTag.SetActive(false);
        m_PackSaleTag.SetActive(false);

        if (m_IapStore.m_NoOFGoldItemsOnOffer > 0)
        {
            m_GoldSaleTag.SetActive(true);
        }
        if (m_IapStore.m_NoOFSilverItemsOnOffer > 0)
        {
            m_SilverSaleTag.SetActive(true);
        }
        if (m_IapStore.m_NoOFPacksOnOffer > 0)
        {
            m_PackSaleTag.SetActive(true);
        }
    }
	#endregion
}
