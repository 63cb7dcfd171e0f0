/*
 * Runs the first step of the weapon tutorial on the lab's equipment selection screen. While
 * enabled, it listens to the lab manager's tab and card-click events, and each time the weapons
 * tab is shown it displays the NPC message, hides the zombie button and icon, and freezes the
 * scroll view. DecideCTAForCard, which the manager triggers, finds the card whose key equals the
 * manager's WeaponKey, attaches the shared card call-to-action to it and centres the list on it.
 * It then disables the colliders of every other card. Clicking that card on the weapons tab saves
 * its key to the tutorial prefs, undoes the highlight and ends the phase.
 */
using UnityEngine;

public class WeaponFtuePhase1 : FtuePhaseBase
{
    #region PublicAndPrivateVariables
    [SerializeField]
    private ZombieWeaponFtueManager m_manager;
    [SerializeField]
    private MenuFTUEManager m_menuFtueMag;
    [SerializeField]
    private GameObject m_WeaponButton;
    [SerializeField]
    private LabEquipmentselectionScreen m_equipmentSelectionScreen;
    [SerializeField]
    private UICenterOnChild m_centerOnChild;
    [SerializeField]
    private FTUEMessage m_npcMessage;
    [SerializeField]
    private CallToAction m_cardCTA;
    [SerializeField]
    private CallToAction m_callToAction;
    [SerializeField]
    private GameObject m_zombieButton;
    [SerializeField]
    private UIScrollView m_ScrollView;
    /// <summary>
    /// Grid child whose LabItemStructure key matches WeaponKey, set by
    /// SetColliderForNonClickableItems and used by resetSelectedCard; it stays null until the
    /// former finds a match.
    /// </summary>
    private GameObject m_SelectedCard;
    /// <summary>
    /// Starts at the Max sentinel and is overwritten from the lab manager on every
    /// CallToActionIsEnabled call.
    /// </summary>
    private eStoreTab m_SelectionTab = eStoreTab.Max;
    #endregion

    #region BaseFunction
    /// <summary>
    /// Hides the HUD next and back call-to-actions through the manager, so the player can only
    /// progress by clicking the highlighted card.
    /// </summary>
    protected override void Start()
    {
        m_manager.OnNextCalltoAction(false);
        m_manager.OnBackCalltoAction(false);
    }
    // Update is called once per frame
    protected override void Update()
    {

    }
    protected override void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the handlers only react while this phase
        // object is active.
        m_menuFtueMag.GetLabManager.OnFtueArmorWeapon += OnClickArmorWeapon;
        m_menuFtueMag.GetLabManager.OnFtueCardClick += OnZombieCardClick;
        // Runs on every enable, so the message and locked scroll view are re-applied each time the
        // phase is reactivated.
        OnReset();
    }
    protected override void OnDisable()
    {
        m_menuFtueMag.GetLabManager.OnFtueArmorWeapon -= OnClickArmorWeapon;
        m_menuFtueMag.GetLabManager.OnFtueCardClick -= OnZombieCardClick;
        base.OnDisable();
    }

    protected override void OnDestroy()
    {
    }

    protected override void EndPhase()
    {
        // The scroll view was disabled in CallToActionIsEnabled and is turned back on before the
        // base ending, so the list scrolls again afterwards.
        m_ScrollView.enabled = true;
        base.EndPhase();
    }

    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }
    #endregion

    #region Reset
    public void OnReset()
    {
        // Invoke looks the method up by its name string after 0.2 seconds, so renaming OnHud
        // without updating this string silently stops the call.
        Invoke("OnHud", 0.2f); // work for button click sound
        CallToActionIsEnabled(true);
    }

    /// <summary>
    /// Acts only when the lab's current tab is Weapons; on any other tab nothing changes, whatever
    /// the argument.
    /// </summary>
    public void CallToActionIsEnabled(bool _flag)
    {
        m_SelectionTab = m_menuFtueMag.GetLabManager.LabManager.SelectedTab;
        if (m_SelectionTab == eStoreTab.Weapons)
        {
            m_npcMessage.OnReset();
            m_npcMessage.SetCharacter = "npc_lucrezia_small";
            m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("WFTUE_01");
            m_npcMessage.ShowMessage();
            m_menuFtueMag.GetZombieStoreFtue.ButtonEnabled(m_zombieButton, false);
            m_manager.OnEnableZombieIcon(false);
            _flag = false;
            // Scrolling stays off so the list cannot move away from the card centred by
            // DecideCTAForCard, until EndPhase re-enables it.
            m_ScrollView.enabled = false;
        }
    }
    #endregion

    #region ComponentMethod

    /// <summary>
    /// The tab argument is ignored; the current tab is re-read from the lab manager instead.
    /// </summary>
    private void OnClickArmorWeapon(eStoreTab _tab)
    {
        CallToActionIsEnabled(true);
    }

    private void OnZombieCardClick(eStoreTab _tab)
    {
        // Both tests must hold: a click on another card, or on any tab other than Weapons, leaves
        // the phase running.
        if (_tab == eStoreTab.Weapons && m_menuFtueMag.GetLabManager.LabManager.SelectedEquipment.Key == m_manager.WeaponKey)
        {
            // Detaches the card call-to-action and disables the target card's collider before
            // ending, so the card cannot trigger this handler again.
            resetSelectedCard();
            SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SelectedWeaponKey = m_menuFtueMag.GetLabManager.LabManager.SelectedEquipment.Key;
            EndPhase();
        }
    }

    public void DecideCTAForCard()
    {
        // Nothing happens until the selection screen has built its CTACards list.
        if (m_menuFtueMag.GetLabManager.LabManager.SelectedTab == eStoreTab.Weapons && m_equipmentSelectionScreen.CTACards != null)
        {
            Debug.Log("DecideCTAForCard  WEAPON   " + m_equipmentSelectionScreen.CTACards.Count);
            for (int i = 0; i < m_equipmentSelectionScreen.CTACards.Count; i++)
            {
                // Every card's own call-to-action is switched off, and only the shared m_cardCTA
                // is parented on the matching card; if several cards share the key, the last one
                // in the list gets it and is centred.
                if (m_equipmentSelectionScreen.CTACards[i].Key == m_manager.WeaponKey)
                {
                    m_equipmentSelectionScreen.CTACards[i].IsToStartCTAOnCard = false;
                    m_cardCTA.m_Parent = m_equipmentSelectionScreen.CTACards[i].gameObject; ;
                    m_cardCTA.StartCallToAction = true;
                    m_centerOnChild.CenterOn(m_equipmentSelectionScreen.CTACards[i].gameObject.transform);
                }
                else
                {
                    m_equipmentSelectionScreen.CTACards[i].IsToStartCTAOnCard = false;
                }
            }
            // With false, every card except the target becomes unclickable and shows its disabled
            // background.
            SetColliderForNonClickableItems(false);
        }
    }

    /// <summary>
    /// Children without a LabItemStructure or BoxCollider are skipped. The target card is always
    /// clickable and never greyed out. Other cards get collider = a_flag and DisabledBg = !a_flag.
    /// For example, with five cards and one match and a_flag false, four colliders are turned off;
    /// passing true restores them.
    /// </summary>
    public void SetColliderForNonClickableItems(bool a_flag)
    {
        Transform WeaponGrid = m_equipmentSelectionScreen.EquipmentGrid.transform;
        Debug.Log(" WEAPONSPHASE COUNT  : " + WeaponGrid.childCount);
        for (int i = 0; i < WeaponGrid.childCount; i++)
        {
            LabItemStructure labEquipmentStructure = WeaponGrid.GetChild(i).gameObject.GetComponent<LabItemStructure>();
            LabEquipmentItemStructure labEquipmentItemStructure = WeaponGrid.GetChild(i).gameObject.GetComponent<LabEquipmentItemStructure>();
            if (labEquipmentStructure != null)
            {
                BoxCollider boxCollider = WeaponGrid.GetChild(i).gameObject.GetComponent<BoxCollider>();
                if (boxCollider != null)
                {
                    if (labEquipmentStructure.Key == m_manager.WeaponKey)
                    {
                        if (labEquipmentItemStructure != null)
                        {
                            labEquipmentItemStructure.DisabledBg = false;
                        }
                        m_SelectedCard = WeaponGrid.GetChild(i).gameObject;
                        boxCollider.enabled = true;
                    }
                    else
                    {
                        if (labEquipmentItemStructure != null)
                        {
                            labEquipmentItemStructure.DisabledBg = !a_flag;
                        }
                        boxCollider.enabled = a_flag;
                    }
                }
            }
        }
    }

    private void OnHud()
    {
        m_menuFtueMag.GetZombieStoreFtue.OnHudButton(false, false); // false for HUD enable and true for HUd disable;
    }

    /// <summary>
    /// Does nothing if no target card was found. Otherwise it greys out the card, disables its
    /// collider and unparents and stops the shared card call-to-action.
    /// </summary>
    public void resetSelectedCard()
    {
        if (m_SelectedCard != null)
        {
            BoxCollider boxCollider = m_SelectedCard.GetComponent<BoxCollider>();
            LabEquipmentItemStructure labEquipmentItemStructure = m_SelectedCard.GetComponent<LabEquipmentItemStructure>();
            m_cardCTA.OnReset();
            if (labEquipmentItemStructure != null)
            {
                labEquipmentItemStructure.DisabledBg = true;
            }
            boxCollider.enabled = false;
            m_cardCTA.m_Parent = null;
            m_cardCTA.StartCallToAction = false;
        }
    }
    #endregion
}
