/*
 * Controls the action buttons and info labels of one store item on a stats screen, showing one of
 * four button sets by item state: locked, owned, equipped or not purchased. Callers choose the
 * visible set with SelectButtonSet, wire click handlers with RegisterEvent, and fill prices, icon
 * colours and texts with the setters. OnDisable clears the click handlers and OnEnable lays out
 * the price grids again. Some texts appear only once the tutorial phase is complete or
 * force-completed. An optional event reports the selected state while the store tutorial flag is
 * set.
 */
using UnityEngine;
using System;
using I2.Loc;
using SecureData;

public class ZombieStatsScreenToggleController : MonoBehaviour
{
    #region PassiveComponents
    [SerializeField]
    UILabel m_passiveLab;
    [SerializeField]
    UILabel m_passiveInfo;
    #endregion

    #region WeaponComponents
    [SerializeField]
    UISprite m_armorTexture;
    [SerializeField]
    UISprite m_weaponTexture;
    #endregion

    #region PurchasedComponents
    [SerializeField]
    GameObject m_equipBtnRoot;

    [SerializeField]
    GameObject m_bioEquip;

    [SerializeField]
    GameObject m_purchasedBtnSetRoot;
    
    [SerializeField]
    GameObject m_bioPurchased;
    
    [SerializeField]
    GameObject m_equipPurchased;
    #endregion

    #region NonPurchasedComponents
    [SerializeField]
    GameObject m_nonPurchasedBtnSetRoot;

    [SerializeField]
    UIGrid m_nonPurchasedGrid;

    [SerializeField]
    GameObject m_bioNonPurchased;

    [SerializeField]
    UIBuyBtnHandler m_softNonPurchased;

    [SerializeField]
    UIBuyBtnHandler m_hardNonPurchased;
    #endregion

    #region LockComponents
    [SerializeField]
    GameObject m_lockBtnSetRoot;

    [SerializeField]
    GameObject m_lockMsgRoot;

    [SerializeField]
    GameObject m_bioLocked;

    /// <summary>
    /// SelectButtonSet shows it for NonPurchased, hides it for owned or equipped, and leaves it as
    /// is for Locked.
    /// </summary>
    [SerializeField]
    public UILabel m_labMoveUnlock;

    [SerializeField]
    UIBuyBtnHandler m_buyHardLock;

    [SerializeField]
    UIBuyBtnHandler m_buySoftLock;

    [SerializeField]
    UIGrid m_lockGrid;
    #endregion

    [SerializeField]
    GameObject m_meleePackLabel;

    [SerializeField]
    GameObject m_m_meleePackInfo;

    /// <summary>
    /// Raised by SelectButtonSet only while GameManager reports ISZombieStoreFTUE.
    /// </summary>
    public Action<eStoreItemState> NonZombiePurchaseEvent;

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Clears the click handler on every button RegisterEvent can wire, plus the soft lock button.
    /// The handler fields are read before DeleteEvent's null check, so they must be assigned.
    /// </summary>
    void OnDisable()
    {
        DeleteEvent(m_bioLocked);
        DeleteEvent(m_buyHardLock.gameObject);
        DeleteEvent(m_buySoftLock.gameObject);

        DeleteEvent(m_bioPurchased);
        DeleteEvent(m_equipPurchased);

        DeleteEvent(m_bioNonPurchased);
        DeleteEvent(m_hardNonPurchased.gameObject);
        DeleteEvent(m_softNonPurchased.gameObject);

        DeleteEvent(m_bioEquip);
    }
    /// <summary>
    /// Lays out both price grids again each time the panel is shown.
    /// </summary>
    void OnEnable()
    {
        m_lockGrid.Reposition();
        m_nonPurchasedGrid.Reposition();
    }

    #region EventHandler
    /// <summary>
    /// Assigning onClick replaces the previous handler instead of adding another. A null object is
    /// ignored.
    /// </summary>
    protected void AddEvent(GameObject a_object, UIEventListener.VoidDelegate methodName)
    {
        if (a_object != null)
        {
            UIEventListener.Get(a_object).onClick = methodName;
        }
    }
    protected void DeleteEvent(GameObject a_object)
    {
        if (a_object != null)
        {
            UIEventListener.Get(a_object).onClick = null;
        }
    }

    /// <summary>
    /// The state decides which buttons get which handler. Locked wires bio and hard buy, but not
    /// the soft lock button. Equiped wires only bio. States not listed wire nothing. Calling again
    /// replaces the earlier handlers.
    /// </summary>
    public void RegisterEvent(eStoreItemState a_currentState, UIEventListener.VoidDelegate a_bioDelegate, UIEventListener.VoidDelegate a_equipDelegate,
        UIEventListener.VoidDelegate a_hardClicked, UIEventListener.VoidDelegate a_softClicked)
    {
        switch (a_currentState)
        {
            case eStoreItemState.Locked:
                {
                    AddEvent(m_bioLocked, a_bioDelegate);
                    AddEvent(m_buyHardLock.gameObject, a_hardClicked);
                    break;
                }
            case eStoreItemState.OwnedCompatible:
                {
                    AddEvent(m_bioPurchased, a_bioDelegate);
                    AddEvent(m_equipPurchased, a_equipDelegate);
                    break;
                }
            case eStoreItemState.Equiped:
                {
                    AddEvent(m_bioEquip, a_bioDelegate);
                    break;
                }
            case eStoreItemState.NonPurchased:
                {
                    AddEvent(m_bioNonPurchased, a_bioDelegate);
                    AddEvent(m_hardNonPurchased.gameObject, a_hardClicked);
                    AddEvent(m_softNonPurchased.gameObject, a_softClicked);
                    break;
                }
        }
    }
    #endregion

    protected void SetActiveBtn(GameObject a_btnGO, bool a_flag)
    {
        a_btnGO.SetActive(a_flag);
    }

    /// <summary>
    /// The object needs a UIButton; only that component is toggled and the object stays visible.
    /// </summary>
    protected void EnableButton(GameObject a_btnGO, bool a_flag)
    {
        a_btnGO.GetComponent<UIButton>().enabled = a_flag;
    }

    /// <summary>
    /// For each listed state exactly one of the four button roots is active, and the lock message
    /// shows only for Locked. Other states leave the roots unchanged, but the melee pack toggle and
    /// the event below still run.
    /// </summary>
    public void SelectButtonSet(eStoreItemState a_currentState, bool a_isMeleePack = false)
    {
        switch (a_currentState)
        {
            case eStoreItemState.Locked:
                {
                    SetActiveBtn(m_lockBtnSetRoot, true);
                    SetActiveBtn(m_lockMsgRoot, true);
                    SetActiveBtn(m_purchasedBtnSetRoot, false);
                    SetActiveBtn(m_nonPurchasedBtnSetRoot, false);
                    SetActiveBtn(m_equipBtnRoot, false);
                    break;
                }
            case eStoreItemState.OwnedCompatible:
                {
                    m_labMoveUnlock.gameObject.SetActive(false);
                    SetActiveBtn(m_lockMsgRoot, false);
                    SetActiveBtn(m_lockBtnSetRoot, false);
                    SetActiveBtn(m_purchasedBtnSetRoot, true);
                    SetActiveBtn(m_nonPurchasedBtnSetRoot, false);
                    SetActiveBtn(m_equipBtnRoot, false);
                    break;
                }
            case eStoreItemState.Equiped:
                {
                    m_labMoveUnlock.gameObject.SetActive(false);
                    SetActiveBtn(m_lockMsgRoot, false);
                    SetActiveBtn(m_lockBtnSetRoot, false);
                    SetActiveBtn(m_purchasedBtnSetRoot, false);
                    SetActiveBtn(m_nonPurchasedBtnSetRoot, false);
                    SetActiveBtn(m_equipBtnRoot, true);
                    break;
                }
            case eStoreItemState.NonPurchased:
                {
                    m_labMoveUnlock.gameObject.SetActive(true);
                    SetActiveBtn(m_lockBtnSetRoot, false);
                    SetActiveBtn(m_lockMsgRoot, false);
                    SetActiveBtn(m_purchasedBtnSetRoot, false);
                    SetActiveBtn(m_nonPurchasedBtnSetRoot, true);
                    SetActiveBtn(m_equipBtnRoot, false);
                    break;
                }
        }
        // With the default false, the melee pack label and info are hidden.
        if (a_isMeleePack)
        {
            m_meleePackLabel.SetActive(true);
            m_m_meleePackInfo.SetActive(true);
        }
        else
        {
            m_meleePackLabel.SetActive(false);
            m_m_meleePackInfo.SetActive(false);
        }
        // The event receives whatever state was passed, matched above or not.
        if ((null != NonZombiePurchaseEvent) && (GameManager.Instance.ISZombieStoreFTUE))
        {
            NonZombiePurchaseEvent(a_currentState);
        }
    }

    /// <summary>
    /// The enable or disable colour comes from the lab controller, chosen by whether the config has
    /// armor and whether it has a weapon.
    /// </summary>
    public void SetArmorWeaponIcons(AbstractZombieConfig a_config, LabManagerController a_labController)
    {
        if (a_config.MyArmor != null)
        {
            m_armorTexture.color = a_labController.EquipmentIconEnableColor;
        }
        else
        {
            m_armorTexture.color = a_labController.EquipmentIconDisableColor;
        }

        if (a_config.MyWeapon != null)
        {
            m_weaponTexture.color = a_labController.EquipmentIconEnableColor;
        }
        else
        {
            m_weaponTexture.color = a_labController.EquipmentIconDisableColor;
        }
    }

    /// <summary>
    /// Locked uses the zombie's DirectCost and also shows the required level on the soft button;
    /// NonPurchased uses Cost. Amounts are cast to int. Other states change nothing. Each branch
    /// lays out its grid again after updating the buttons.
    /// </summary>
    public void SetButtonPrices(eStoreItemState a_currentState, AbstractZombieConfig a_zombieConfig)
    {
        switch (a_currentState)
        {
            case eStoreItemState.Locked:
                {
                    m_buySoftLock.SetPrice((int)a_zombieConfig.MyZombie.DirectCost.SilverCoins, eCurrencyType.CURRENCY_SILVER_COINS);
                    m_buySoftLock.SetWranglerLvlOnBtn(a_zombieConfig.MyZombie.ReqWranglerLevel);
                    m_buyHardLock.SetPrice((int)a_zombieConfig.MyZombie.DirectCost.GoldCoins, eCurrencyType.CURRENCY_GOLD_COINS);
                    m_lockGrid.Reposition();
                    break;
                }
            case eStoreItemState.NonPurchased:
                {
                    m_hardNonPurchased.SetPrice((int)a_zombieConfig.MyZombie.Cost.GoldCoins, eCurrencyType.CURRENCY_GOLD_COINS);
                    m_softNonPurchased.SetPrice((int)a_zombieConfig.MyZombie.Cost.SilverCoins, eCurrencyType.CURRENCY_SILVER_COINS);
                    m_nonPurchasedGrid.Reposition();
                    break;
                }
        }
    }

    /// <summary>
    /// Same layout as SetButtonPrices, but the prices come from the given currency holder. Only the
    /// required level still comes from the config.
    /// </summary>
    public void SetMeleePackPrices(eStoreItemState a_currentState, AbstractZombieConfig a_zombieConfig, CurrencyHolder a_currency)
    {
        switch (a_currentState)
        {
            case eStoreItemState.Locked:
                {
                    m_buySoftLock.SetPrice((int)a_currency.SilverCoins, eCurrencyType.CURRENCY_SILVER_COINS);
                    m_buySoftLock.SetWranglerLvlOnBtn(a_zombieConfig.MyZombie.ReqWranglerLevel);
                    m_buyHardLock.SetPrice((int)a_currency.GoldCoins, eCurrencyType.CURRENCY_GOLD_COINS);
                    m_lockGrid.Reposition();
                    break;
                }
            case eStoreItemState.NonPurchased:
                {
                    m_hardNonPurchased.SetPrice((int)a_currency.GoldCoins, eCurrencyType.CURRENCY_GOLD_COINS);
                    m_softNonPurchased.SetPrice((int)a_currency.SilverCoins, eCurrencyType.CURRENCY_SILVER_COINS);
                    m_nonPurchasedGrid.Reposition();
                    break;
                }
        }
    }

    /// <summary>
    /// Shows the lock message regardless of state and puts the required level on the soft lock
    /// button.
    /// </summary>
    public void SetLockMessage(int a_wrngLvlReq)
    {
        m_lockMsgRoot.SetActive(true);
        m_buySoftLock.SetWranglerLvlOnBtn(a_wrngLvlReq);
    }

    /// <summary>
    /// Once the tutorial is complete, the text is looked up by localization key. Before that, both
    /// labels are hidden. The complete branch does not reactivate them, so they stay hidden until
    /// something else shows them.
    /// </summary>
    public void SetPassiveText(string a_passiveMsgKey)
    {
        if(GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET || GameManager.Instance.MyFtueManager.CurrentStage 
                == eFtuePhases.FTUE_FORCE_COMPLETE)
        {
            m_passiveInfo.text = ScriptLocalization.Get(a_passiveMsgKey);
        }
        else
        {
            m_passiveLab.gameObject.SetActive(false);
            m_passiveInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The message is shown as given, without localization.
    /// </summary>
    public void SetMoveUnlockMessahe(string a_unlockMoveMsg)
    {
        if(GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET || GameManager.Instance.MyFtueManager.CurrentStage == eFtuePhases.FTUE_FORCE_COMPLETE)
        {
            m_labMoveUnlock.gameObject.SetActive(true);
            m_labMoveUnlock.text = a_unlockMoveMsg;
        }
        else
        {
            m_labMoveUnlock.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The info object needs a UILabel. It is shown and filled from the localization key regardless
    /// of the melee pack flag.
    /// </summary>
    public void SetMeleePackInfo(string a_key)
    {
        m_m_meleePackInfo.SetActive(true);
        m_m_meleePackInfo.GetComponent<UILabel>().text = ScriptLocalization.Get(a_key);
    }
}
