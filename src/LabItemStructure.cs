/*
 * Drives one lab card's visuals. Its write-only properties push the icon, name, unlock text, offer
 * text and colours into the UI widgets. SetItem, SetBgGlowColor and SetCostOnCard decide which
 * markers, which glow colour and which cost labels appear for a given eStoreItemState. Tapping the
 * card or its equip button passes the card itself to whichever delegate was registered through
 * RegisterItemClickedEvent or RegisterEquipEvent. SetItem hides the cost grid, so SetCostOnCard
 * has to be called after it for any cost to show. Icons are loaded through
 * AssetBundles.LoadResource and released by Clean through Resources.UnloadAsset.
 */
using System;
using SecureData;
using I2.Loc;
using UnityEngine;

/// <summary>
/// this script is attached to each item prefab
/// this script is used to display a single item in the lab option and display icon,name and stats for weapon or armor or zombies
/// the script also decides what icon, cost and state markers are displayed for each item at runtime 
/// </summary>
public class LabItemStructure : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    GameObject m_iconBg;
    [SerializeField]
    protected UITexture m_iconTexture;
    [SerializeField]
    GameObject m_lockRoot;
    [SerializeField]
    UILabel m_labUnlockMsg;
    [SerializeField]
    UILabel m_name;
    [SerializeField]
    protected UpgradeBarStructure[] m_upgradeBar;
    [SerializeField]
    protected BattleUseStructure[] m_battleUseBar;
    [SerializeField]
    GameObject m_upgradeObj;
    [SerializeField]
    protected GameObject m_equipBtn;
    [SerializeField]
    protected GameObject m_equipBtnLabel;
    [SerializeField]
    GameObject m_equippedSpr;
    /// <summary>
    /// Holds the gold and silver cost roots. It is repositioned after either root is toggled and
    /// again on enable, so the visible entries close up with no gap.
    /// </summary>
    [SerializeField]
    UIGrid m_costGrid;
    [SerializeField]
    GameObject m_goldCostRoot;
    [SerializeField]
    UILabel m_goldCostLabel;
    [SerializeField]
    GameObject m_silverCostRoot;
    [SerializeField]
    UILabel m_silverCostLabel;
    [SerializeField]
    GameObject m_offerBg;
    [SerializeField]
    protected UISprite m_border;
    [SerializeField]
    UILabel m_offerText;
    [SerializeField]
    protected UISprite m_glowBg;
    [SerializeField]
    UILabel m_labUpgradeOrItemUnlocked;
    [SerializeField]
    protected UILabel m_labNoEnergy;
    [SerializeField]
    CallToAction m_callToAction;
    [SerializeField]
    GameObject m_ultreGore;
    #endregion
    #region private variables
    eStoreTab m_cardType;
    string m_key;//this is the key of the item in the store
    /// <summary>
    /// Each delegate is assigned rather than combined, so registering again replaces the earlier
    /// handler. With none registered, a tap does nothing.
    /// </summary>
    MyDelegates.DelegateVoidSingleParam<LabItemStructure> m_itemSelectedForEquip;
    MyDelegates.DelegateVoidSingleParam<LabItemStructure> m_itemSelectedForView;
    #endregion

    #region Properties
    /// <summary>
    /// Setting a path loads that texture into the icon widget at once. There is no getter.
    /// </summary>
    public string Icon
    {
        set
        {
            LoadResource(m_iconTexture, value);
        }
    }
    public string UnlockMessage
    {
        set
        {
            m_labUnlockMsg.text = value;
        }
    }
    public string Name
    {
        set
        {
            m_name.text = value;
        }
    }

    public UISprite GlowBg
    {
        get
        {
            return m_glowBg;
        }
    }
    public bool EquipBtnVisibility
    {
        set
        {
            m_equipBtn.SetActive(value);
        }
    }
    /// <summary>
    /// The null check lets cards that have no upgrade object accept this setter without error.
    /// </summary>
    public bool UpgradeVisibilty
    {
        set
        {
            if (m_upgradeObj != null)
            {
                m_upgradeObj.SetActive(value);
            }
        }
    }
    public bool IsOfferActive
    {
        set
        {
            m_offerBg.SetActive(value);
        }
    }
    public string OfferText
    {
        set
        {
            m_offerText.text = value;
        }
    }
    public Color BorderColor
    {
        set
        {
            m_border.color = value;
        }
    }
    
    public string Key
    {
        get { return m_key; }
        set { m_key = value; }
    }
    public eStoreTab CardType
    {
        get { return m_cardType; }
        set { m_cardType = value; }
    }
    /// <summary>
    /// SetItem turns this label off on every call. Only SetUpgradeOrItemUnlockedOnCard turns it
    /// back on.
    /// </summary>
    public bool IsUpgradeUnlockActive//this is the transform tweeener enable disable
    {
        set
        {
            m_labUpgradeOrItemUnlocked.gameObject.SetActive(value);
        }
    }
    /// <summary>
    /// Keeps the object's active state and its StartCallToAction flag in step, in both directions.
    /// </summary>
    public bool IsToStartCTAOnCard
    {   
        set
        {
            m_callToAction.gameObject.SetActive(value);
            m_callToAction.StartCallToAction = value;
        }
    }
    public CallToAction GetCallToAction
    {
        get { return m_callToAction; }
    }
    public bool UltraGoreEnable
    {
        set
        {
            if(m_ultreGore != null)
                m_ultreGore.SetActive(value);
        }
    }
    #endregion

    #region Generic Functions
    /// <summary>
    /// onClick is assigned here, not added to, so any other click handler already on these
    /// listeners is replaced.
    /// </summary>
    void Start()
    {
        SetClickEvent(gameObject, OnItemClicked);//item prefab is button om which tapped its parent panel date is equalto this prefab data
        SetClickEvent(m_equipBtn, OnEquipClicked);//also a button
    }

    void OnDestroy()
    {
        DeleteEvent(m_iconBg);
        DeleteEvent(m_equipBtn);
    }

    void OnEnable()
    {
        // Lays out the cost entries again each time the card becomes active.
        m_costGrid.Reposition();
    }
    #endregion

    #region OnClick
    /// <summary>
    /// Used to set a click event on the gameobject
    /// </summary>
    /// <param name="a_object">Object to set event on </param>
    /// <param name="a_delegate">Delegate to be Invoked</param>
    void SetClickEvent(GameObject a_object, UIEventListener.VoidDelegate a_delegate)
    {
        if (a_object != null)
        {
            UIEventListener.Get(a_object).onClick = a_delegate;
        }
    }

    void DeleteEvent(GameObject a_object)//now there is no click so no delegates
    {
        if (a_object != null)
        {
            UIEventListener.Get(a_object).onClick = null;//delete da events
        }
    }

    /// <summary>
    /// The default parameter lets this be called with no argument as well as from the UI listener.
    /// </summary>
    void OnItemClicked(GameObject a_object = null)
    {
        //if the item is clicked
        if (m_itemSelectedForView != null)
        {
            m_itemSelectedForView(this);
        }
            
    }

    void OnEquipClicked(GameObject a_object = null)
    {
        //call the delegate assigned to the equip button of the UI
        if (m_itemSelectedForEquip != null)
        {
            m_itemSelectedForEquip(this);
        }
    }
    public void RegisterEquipEvent(MyDelegates.DelegateVoidSingleParam<LabItemStructure> a_buyClicked)
    {
        m_itemSelectedForEquip = a_buyClicked;
    }
    public void RegisterItemClickedEvent(MyDelegates.DelegateVoidSingleParam<LabItemStructure> a_itemClicked)
    {
        m_itemSelectedForView = a_itemClicked;
    }

    #endregion

    public UpgradeBarStructure GetUpgradeBar(int a_index=0)
    {
       return m_upgradeBar[a_index];
    }
    public BattleUseStructure GetBattleUse(int a_index=0)
    {
        return m_battleUseBar[a_index];
    }
    /// <summary>
    /// Every call first hides the unlock label and the cost grid. Each case then sets the equip
    /// button, gold label, lock root, offer background, equipped sprite and upgrade object. The
    /// offer background is hidden in every case, so SetOfferOnCard must come after this call.
    /// States not listed leave these widgets as they were.
    /// </summary>
    public void SetItem(eStoreItemState a_state)
    {
        IsUpgradeUnlockActive = false;
        m_costGrid.gameObject.SetActive(false);
        switch (a_state)
        {
            case eStoreItemState.Equiped:
                EquipBtnVisibility = false;
                m_goldCostLabel.gameObject.SetActive(false);
                m_lockRoot.SetActive(false);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(true);
                // Example: an Equiped card on the Zombies tab shows both the equipped sprite and
                // the upgrade object. An Equiped weapon or armour card shows only the sprite.
                if (m_cardType == eStoreTab.Zombies)
                {
                    UpgradeVisibilty = true;
                }
                else
                {
                    UpgradeVisibilty = false;
                }
                break;
            case eStoreItemState.OwnedCompatible :
                EquipBtnVisibility = true;
                // The label text is looked up in the localisation table and upper-cased on every
                // call.
                m_equipBtnLabel.GetComponent<UILabel>().text = ScriptLocalization.Get("KEY_EQUIP").ToUpper();
                m_goldCostLabel.gameObject.SetActive(false);
                m_lockRoot.SetActive(false);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(false);
                UpgradeVisibilty = false;
                break;
            case eStoreItemState.OwnedNonCompatible:
                EquipBtnVisibility = false;
                m_goldCostLabel.gameObject.SetActive(false);
                m_lockRoot.SetActive(false);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(false);
                UpgradeVisibilty = false;
                break;
            case eStoreItemState.NonPurchased:
                EquipBtnVisibility = false;
                // The gold label is switched on here, but the cost grid that contains it stays
                // hidden until SetCostOnCard runs.
                m_goldCostLabel.gameObject.SetActive(true);
                m_lockRoot.SetActive(false);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(false);
                UpgradeVisibilty = false;
                break;
            // A locked card shows both the lock overlay and the gold cost.
            case eStoreItemState.Locked:
                m_lockRoot.SetActive(true);
                EquipBtnVisibility = false;
                m_goldCostLabel.gameObject.SetActive(true);
                m_lockRoot.SetActive(true);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(false);
                UpgradeVisibilty = false;
                break;
            // Apart from an equipped zombie, this is the only state that shows the upgrade object.
            case eStoreItemState.upgrade:
                    Debug.Log("upgrade section");
                EquipBtnVisibility = false;
                m_goldCostLabel.gameObject.SetActive(false);
                m_lockRoot.SetActive(false);
                m_offerBg.SetActive(false);
                m_equippedSpr.SetActive(false);
                UpgradeVisibilty = true;
                break;

        }
    }
    /// <summary>
    /// Recolours the glow background, not the border, and shows the offer background.
    /// </summary>
    public void SetOfferOnCard(Color32 a_offerColor)
    {
        m_glowBg.color = a_offerColor;
        m_offerBg.SetActive(true);
    }
    /// <summary>
    /// Equiped and upgrade share EquippedColor, and both owned states use PurchasedColor. Any other
    /// state keeps the current glow colour.
    /// </summary>
    public void SetBgGlowColor(LabManagerController a_managerController, eStoreItemState a_state)
    {
        switch (a_state)
        {
            case eStoreItemState.Equiped:
            case eStoreItemState.upgrade:
                m_glowBg.color = a_managerController.EquippedColor;
                break;
            case eStoreItemState.OwnedCompatible:
                m_glowBg.color = a_managerController.PurchasedColor;
                break;
            case eStoreItemState.OwnedNonCompatible:
                m_glowBg.color =a_managerController.PurchasedColor;
                break;
            case eStoreItemState.NonPurchased:
                m_glowBg.color = a_managerController.NonPurchasedColor;
                break;
            case eStoreItemState.Locked:
                m_glowBg.color = a_managerController.LockColor;
                break;
        }
    }
    /// <summary>
    /// Each currency root is shown only when its amount is positive. For example, gold 50 and
    /// silver 0 shows only a gold "50". When both are zero, the grid stays active but empty.
    /// </summary>
    public void SetCostOnCard(LabManagerController a_managerController, CurrencyHolder a_cost)
    {
        m_costGrid.gameObject.SetActive(true);
        int goldCurrency = a_managerController.GetGoldCurrency(a_cost);
        int silverCurrency = a_managerController.GetSilverCurrency(a_cost);
        if (goldCurrency > 0)
        {
            m_goldCostRoot.SetActive(true);
            m_goldCostLabel.text = goldCurrency.ToString();
        }
        else
        {
            m_goldCostRoot.SetActive(false);
        }
        if (silverCurrency > 0)
        {
            m_silverCostRoot.SetActive(true);
            m_silverCostLabel.text = silverCurrency.ToString();
        }
        else
        {
            m_silverCostRoot.SetActive(false);
        }
        m_costGrid.Reposition();
    }
    public void SetUpgradeOrItemUnlockedOnCard(bool a_parent,bool a_upgrade)
    {
        // When a_upgrade is false, the label is left in whatever state it already had.
        if(a_upgrade)
            IsUpgradeUnlockActive = true;
    }

    #region Display Functions
    /// <summary>
    /// loads the texture for the particular item
    /// </summary>
    /// <param name="a_object"></param>
    /// <param name="a_path"></param>
    protected void LoadResource(UITexture a_object, string a_path)
    {
        //set the icon of the equipmet
        if (a_object != null && a_object.mainTexture != null)
        {
            // The old texture reference is cleared before the new asset is assigned.
            a_object.mainTexture = null;
        }
        // The result is cast with "as", so an asset that is not a Texture leaves the icon with no
        // texture.
        a_object.mainTexture = AssetBundles.LoadResource(a_path) as Texture;
    }

 

    /// <summary>
    /// Clean the icon texture associated with the item in the store
    /// </summary>
    public void Clean()
    {
        //free textures for icons
        if (m_iconTexture != null)
        {
            // After this, the icon stays empty until Icon is set again.
            Resources.UnloadAsset(m_iconTexture.mainTexture);
            m_iconTexture.mainTexture = null;
        }
        
    }
    #endregion
    public float GetUpgradeBarCurrentValue(int a_index)
    {
        // Uses the same unchecked index into m_upgradeBar as GetUpgradeBar.
        return m_upgradeBar[a_index].GetCurrentProgressBarValue;
    }
}
