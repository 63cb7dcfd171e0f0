/*
 * Drives the three weapon tutorial phases and provides the shared data they use. Start resets to
 * phase index 0, then resumes the index saved in the tutorial prefs, activates that phase and asks
 * phase 1 to highlight the target card. Each phase's end moves to the next, saves the new index
 * and activates it. Going back to the selection screen restarts from index 0. Non-purchase events
 * from the toggle controller set up phase 2 after a short delay. WeaponKey picks the cheapest
 * weapon for the selected zombie type, and AddCurrency grants its silver cost.
 */
using UnityEngine;
using SecureData;
using Custom.UFE;

public class ZombieWeaponFtueManager : FtueManagerBase
{

    #region Public And Private Variable

    [SerializeField]
    private ZombieStoreFtue m_zombieStoreFtue;

    [SerializeField]
    private FTUEMessage m_npcMessage;
    [SerializeField]
    private EquipmentScreenToggleController m_toggleControl;
    [SerializeField]
    private LabEquipmentController m_TopBarControl;
    [SerializeField]
    private WeaponFtuePhase1 m_phase1;
    [SerializeField]
    private GameObject[] m_Event;

    //For Coin Animation
    [SerializeField]
    private TweenTransform m_giveCoinEffect;

    /// <summary>
    /// The store state from the last non-purchase event, held until the delayed
    /// OnCheckNonPurchaseEvent reads it.
    /// </summary>
    private eStoreItemState m_selectedWeaponTab;
    #endregion

    #region getterAndSetter


    public string GetZombieName
    {
        get
        {
            return SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Name;
        }
    }
    #endregion

    #region Base Function

    protected override void Start()
    {
        SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_ZOMBIE_WEAPON;
        OnReset();
        // OnReset has just set the index to 0; reading the saved value afterwards makes a reload
        // resume at the stored phase.
        m_currentPhase = SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieWeaponPhase;
        Debug.Log(" ZombieWeaponPhase   " + m_currentPhase);
        m_zombieStoreFtue.OnHudButton(false, false); // false for HUD enable and true for HUd disable;
        SetPhaseToCurrent();
        // Only acts if the weapons tab is already selected, as checked inside phase 1.
        DecideCTAForCard();
    }

    private void OnEnable()
    {
        // Removed in OnDisable, so back and non-purchase events only reach this manager while it
        // is active.
        m_TopBarControl.OnClickBackButton += OnClickBack;
        m_toggleControl.NonPurchaseEvent += OnNonPurchaseEvent;
    }

    private void OnDisable()
    {
        m_TopBarControl.OnClickBackButton -= OnClickBack;
        m_toggleControl.NonPurchaseEvent -= OnNonPurchaseEvent;
        Debug.Log(" ZombieWeaponPhase   " + SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieWeaponPhase);
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

    }

    public override void NextPhase()
    {
        base.NextPhase();
    }

    public override void OnCurrentPhaseEnd()
    {
        NextPhase();
        // Saved after NextPhase, so the stored index points at the upcoming phase, and a reload
        // resumes there.
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieWeaponPhase = m_currentPhase;
        SetPhaseToCurrent();
    }

    public override void SetPhaseToCurrent()
    {
        this.gameObject.SetActive(true);
        // IsStartCall is set true by OnReset, so this only runs after Start or a back-to-selection
        // reset.
        if (IsStartCall)
        {
            base.SetPhaseToCurrent();
        }
    }

    /// <summary>
    /// Clears the NPC message and returns the phase index to 0 before the base reset.
    /// </summary>
    public override void OnReset()
    {
        IsStartCall = true;
        m_npcMessage.OnReset();
        m_npcMessage.SetMessage = string.Empty;
        m_currentPhase = 0;
        base.OnReset();

    }
    #endregion

    #region ComponentMethod

    public override void MyAnimationStarted(eAnimationMovesState _AnimState)
    {

    }

    public override void MyActionMoveCompleted(eAnimationMovesState _AnimState)
    {

    }

    private void OnClickBack(LabEquipmentController.eEquipmentStates _tab)
    {
        if (_tab == LabEquipmentController.eEquipmentStates.SelectionScreen)
        {
            Debug.Log("------------------------------ " + SecureData.GameManager.Instance.ISZombieWeaponFTUE);
            // Restarts at index 0 and saves 0, so leaving the stats screen sends the tutorial back
            // to the card selection step.
            OnReset();
            SetPhaseToCurrent();
            SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieWeaponPhase = m_currentPhase;
            // Re-runs phase 1's weapons-tab setup: message, hidden zombie button and locked scroll
            // view.
            m_phase1.CallToActionIsEnabled(false);
            if (SecureData.GameManager.Instance.ISZombieWeaponFTUE)
            {
                // Re-highlights the card after 0.4 seconds, only while the tutorial flag is still
                // set; phase 3 clears it.
                Invoke("DecideCTAForCard", 0.4f);
            }
        }
        else if (_tab == LabEquipmentController.eEquipmentStates.StatsScreen)
        {
        }
    }

    private void OnNonPurchaseEvent(eStoreItemState _tab)
    {
        Debug.Log("OnNonPurchaseEvent WEAPON ---- : " + _tab);
        m_selectedWeaponTab = _tab;
        Invoke("OnCheckNonPurchaseEvent", 0.2f);
    }

    private void OnCheckNonPurchaseEvent()
    {
        // Assumes index 1 of m_phaseList holds WeaponFtuePhase2; the cast throws if another type
        // sits there.
        WeaponFtuePhase2 phase2 = (WeaponFtuePhase2)m_phaseList[1];
        // An already equipped item skips the message, and phase 2 ends at once; every other state
        // shows the message.
        if (m_selectedWeaponTab == eStoreItemState.Equiped)
        {
            phase2.m_isMessage = false;
        }
        else
        {
            phase2.m_isMessage = true;
        }
        phase2.OnReset();
    }

    private void DecideCTAForCard()
    {
        m_phase1.DecideCTAForCard();
    }

    public void SelectedZombieCard(bool _flag)
    {
        m_phase1.SetColliderForNonClickableItems(_flag);
    }

    public void ResetSelectedCard()
    {
        m_phase1.resetSelectedCard();
    }
    public void OnBackCalltoAction(bool _flag)
    {
        m_zombieStoreFtue.OnHudBackButtonEnabled(_flag);
    }
    public void OnNextCalltoAction(bool _flag)
    {
        m_zombieStoreFtue.OnNextCalltoAction(_flag);
    }

    public void OnEnableZombieIcon(bool _flag)
    {
        m_zombieStoreFtue.OnEnableZombieIcon(_flag);
    }
    public void OnIsLock(bool _flag)
    {
        m_zombieStoreFtue.ISLock = _flag;
    }
    #endregion

    public string WeaponKey
    {
        get
        {
            // Recomputed on every read from the inventory, using the selected zombie's type, so it
            // follows any change of zombie.
            string equipKey = SecureData.GameManager.Instance.PlayerProfile.Inventory.WeaponMgr.GetCheapestWeaponKey(SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type);
            return equipKey;
        }
    }

    /// <summary>
    /// Grants exactly the weapon's silver cost and sets the prefs flag that stops phase 2's Update
    /// from calling this again; the coin tween plays only if one is assigned.
    /// </summary>
    public void AddCurrency()
    {
        Equipment weapon = SecureData.GameManager.Instance.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(WeaponKey);
        SecureData.GameManager.Instance.PlayerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, weapon.Cost.SilverCoins);
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieWeaponCurrency = true;
        if (null != m_giveCoinEffect)
        {
            m_giveCoinEffect.gameObject.SetActive(true);
            m_giveCoinEffect.PlayForward();
        }
    }

    /// <summary>
    /// Hides the coin tween object, if one is assigned, then plays the silver gain effect on the
    /// top bar.
    /// </summary>
    public void OnAnimOver()
    {
        if (null != m_giveCoinEffect)
        {
            m_giveCoinEffect.gameObject.SetActive(false);
        }
        m_zombieStoreFtue.MenuFTUEManagerRef.MenuUIControllerRef.TopBarController.PlayCurrencyGainVFX(eCurrencyType.CURRENCY_SILVER_COINS);
    }

}
