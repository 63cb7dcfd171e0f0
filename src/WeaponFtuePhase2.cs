/*
 * Runs the second tutorial step, over the weapon stats screen. Once the NPC message animation
 * finishes, it grants the weapon's cost in silver a single time, guarded by a saved prefs flag.
 * The manager sets m_isMessage and calls OnReset after a non-purchase event. When the flag is
 * true, OnReset shows a message naming the selected zombie and the call-to-action. When it is
 * false, OnReset ends the phase straight away.
 */
using UnityEngine;

public class WeaponFtuePhase2 : FtuePhaseBase
{
    #region PublicAndPrivateVariables
    [SerializeField]
    private ZombieWeaponFtueManager m_Manager;
    [SerializeField]
    private LabEquipmentStatsScreenController m_StateControl;

    [SerializeField]
    private MenuFTUEManager m_menuFtueMag;
    [SerializeField]
    private FTUEMessage m_npcMessage;
    [SerializeField]
    private CallToAction m_callToAction;
    /// <summary>
    /// Public because the manager writes it before calling OnReset; the manager sets it to false
    /// when the item is already equipped.
    /// </summary>
    public bool m_isMessage = true;
    #endregion

    #region BaseFunction
    protected override void Start()
    {
        m_Manager.OnNextCalltoAction(false);
        m_Manager.OnBackCalltoAction(false);
        base.Start();
    }
    // Update is called once per frame
    protected override void Update()
    {
        // AddCurrency sets SetGetZombieWeaponCurrency, so after the first grant this check fails,
        // including after a reload, since the flag lives in the prefs data.
        if (m_npcMessage.GetAnimation.ISAnimationFinish(1) && !SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieWeaponCurrency)//This if is for, distrupt old fitue if WeaponPhase2 in loading.
        {
            m_Manager.AddCurrency();
        }
        base.Update();
    }

    protected override void OnEnable()
    {
        Invoke("OnHud", 0.2f); // work for button click sound
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        // Hides the call-to-action whenever the phase is left.
        CallToActionIsEnabled(false);
        base.OnDisable();
    }

    protected override void OnDestroy()
    {
        
    }

    protected override void EndPhase()
    {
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
        // On any tab other than Weapons, a reset does nothing.
        if (m_menuFtueMag.GetLabManager.LabManager.SelectedTab == eStoreTab.Weapons)
        {
            if (m_isMessage)
            {
                m_npcMessage.SetCharacter = "npc_lucrezia_small";
                string _Message = I2.Loc.ScriptLocalization.Get("WFTUE_02");
                // The localized text is used as a format string, with the localized zombie name as
                // argument 0.
                _Message = string.Format(_Message, I2.Loc.ScriptLocalization.Get(m_Manager.GetZombieName));
                m_npcMessage.SetMessage = _Message;

                m_npcMessage.ShowMessage();
                CallToActionIsEnabled(true);
            }
            else
            {
                NonPurchaseClick();
                CallToActionIsEnabled(false);
            }
        }

        
    }
    #endregion

    #region ComponentMethod
    /// <summary>
    /// The path for an equipped item: the phase ends without a message or call-to-action.
    /// </summary>
    private void NonPurchaseClick()
    {
        Debug.Log("Weapon.NonPurchaseClick");
        m_npcMessage.OnReset();
        CallToActionIsEnabled(false);
        EndPhase();
    }

    private void OnHud()
    {
        m_menuFtueMag.GetZombieStoreFtue.OnHudButton(false, false); // false for HUD enable and true for HUd disable;
    }


    /// <summary>
    /// Sets the object's active state and StartCallToAction to the same flag; it does nothing if no
    /// call-to-action is assigned.
    /// </summary>
    private void CallToActionIsEnabled(bool _flag)
    {
        if (m_callToAction != null)
        {
            m_callToAction.gameObject.SetActive(_flag);
            m_callToAction.StartCallToAction = _flag;
        }
    }
    #endregion
}
