/*
 * Runs a tutorial phase on the zombie lab screen as a state machine held in m_upgState. The steps
 * are an intro message, buying a health upgrade, skipping its delivery timer, a rating message,
 * buying the first special move, and a closing message. Tab clicks, upgrade events and the OK
 * button advance the state. Each change goes through SetState, which saves a coarse checkpoint to
 * the FTUE preference data and rebuilds the pointers, messages and colliders for the new step.
 * Start restores the saved checkpoint and subscribes the handlers, and EndPhase removes them,
 * restores the lab buttons and marks the tutorial complete.
 */
using UnityEngine;
using System;
[AddComponentMenu("FTUE/Components/Menu/HealthUpgrade")]
public class HealthUpgrade : FtuePhaseBase
{

    [SerializeField]
    private MenuFTUEManager m_menuFtueMag;

    [SerializeField]
    private ZombieUpGradeFtueManager m_UpGradeManager;

    [SerializeField]
    private LabZombieHealthUpgradeController m_ZombieHealth;

    [SerializeField]
    private LabZombieSpecialHandler m_ZombieSpecial;

    [SerializeField]
    private FTUEMessage m_npcMessage;

    [SerializeField]
    private FTUEMessage m_firstNpcMessage;

    [SerializeField]
    private GameObject m_OkButton;

    [SerializeField]
    private ObjectActivationHandler m_handler;

    [SerializeField]
    private CallToAction m_UpgradebuyCallToAction;

    [SerializeField]
    private CallToAction m_Sp1BuyCallToAction;

    [SerializeField]
    private CallToAction m_SkipTimer;

    [SerializeField]
    private CallToAction m_spbuttonCallToAction;

    [SerializeField]
    private GameObject m_BioButton;

    [SerializeField]
    private CallToAction[] m_indicator;

    [SerializeField]
    private TabController m_tabController;

    [SerializeField]
    private GameObject m_Energy;

    [SerializeField]
    private GameObject m_Health;

    [SerializeField]
    private GameObject m_Special;

    [SerializeField]
    private GameObject m_SkipTimerBtn;

    [SerializeField]
    private GameObject m_sp2Button;

    [SerializeField]
    private GameObject m_sp3Button;

    [SerializeField]
    private GameObject m_upgradeCashButton;

    [SerializeField]
    private GameObject[] m_EnergyButton;

    [SerializeField]
    private UILabel m_zombieLabel;

    [SerializeField]
    private GameObject m_equipBioButton;
    
    [SerializeField]
    private UIAnchor m_anchor;


	/// <summary>
	/// False while the large message is still animating in. Update sets it once that message's
	/// animation 1 has finished and the follow-up animations have started. Each step that shows the
	/// large message clears it again, so the follow-up runs once per message.
	/// </summary>
	private bool m_isOkEnable;

    private bool m_IsMessage = true;

    /// <summary>
    /// Set in the buy and skip-timer steps while a health upgrade is awaited; OnHealthUpGrade
    /// clears it whatever step it finds.
    /// </summary>
    private bool m_isCallUpgrade;

    /// <summary>
    /// Zombie equipped in the lab when Start runs; the RATING step shows its level.
    /// </summary>
    private AbstractZombieConfig m_selectedZombieConfigOnScreen;

    /// <summary>
    /// Start overwrites this UPGRADE default with the value last written to the preference data by
    /// SaveUpgradeState or EndPhase.
    /// </summary>
    private ZombieUpGradeStae m_upgState = ZombieUpGradeStae.UPGRADE;

    private int m_diffX;

    protected override void Start()
    {
        // One sixteenth of the screen width plus 50 pixels; on a 1280-pixel-wide screen that is 80
        // + 50 = 130.
        m_diffX = (Screen.width >> 4) + 50;

        // Both message boxes are reset before the first SetState shows either of them.
        m_firstNpcMessage.OnReset();
        m_npcMessage.OnReset();
        m_upgState = SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.CurrentZombieUpgradeState;
        UIEventListener.Get(m_OkButton).onClick += OnOkClick;

        m_selectedZombieConfigOnScreen = m_menuFtueMag.GetLabManager.LabManager.PlayerEquippedZombieConfig;
		
		// OnReset only schedules SetState, so the handlers subscribed below are in place before
		// the first step is built.
		OnReset();
		
        Debug.Log(m_selectedZombieConfigOnScreen.MyZombie.ZombieLevel + "   KOVAC  :UPGRADE STATE IN START : " + m_upgState);
		
		// Subscribed here and removed only in EndPhase, so the handlers stay live for the whole
		// phase.
		ActionActiveDeactive(true);
        base.Start();
    }

	protected override void Update()
	{
        // The back key never leaves this phase. It only shows the back-key toast, and only in
        // UPGRADE, RATING and COMPLETE, the steps that OnOkClick advances; in the other steps it
        // does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (m_upgState == ZombieUpGradeStae.UPGRADE)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
            if (m_upgState == ZombieUpGradeStae.RATING)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
            if (m_upgState == ZombieUpGradeStae.COMPLETE)
            {
                Debug.Log("BACK KEY PRESSED");
                SecureData.GameManager.Instance.ShowBackKeyToast();
            }
        }

		// Runs once per large message. When animation 1 has finished, animation 3 plays, and in
		// RATING animation 4 as well; setting m_isOkEnable keeps this from repeating every frame.
		if(!m_isOkEnable && m_firstNpcMessage.GetAnimation.ISAnimationFinish(1))
		{
			m_firstNpcMessage.GetAnimation.playForward(3, true);
			
			if(m_upgState == ZombieUpGradeStae.RATING)
			{
				m_firstNpcMessage.GetAnimation.playForward(4, true);
			}

			m_isOkEnable = true;
		}

		base.Update();
	}

	protected override void OnEnable ()
	{
        // Called by name through Invoke, so the HUD buttons are hidden 0.2 seconds after each
        // enable rather than at once.
        Invoke("OnHud", 0.2f);
        Debug.Log("KOVAC  :UPGRADE STATE IN OnEnable : " + m_upgState);
        base.OnEnable();
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable();
	}
	
	
	/// <summary>
	/// Adds or removes the four handlers that advance the step: tab clicks, health upgrades,
	/// special upgrades and special clicks. Calls must be paired, because each true call adds
	/// another copy of every handler.
	/// </summary>
	private void ActionActiveDeactive(bool _flag)
	{
		if(_flag)
		{
			m_tabController.ClickZombieUpGrade += OnClickZombieUpGrade;
			m_ZombieHealth.HealthUpGrade	+= OnHealthUpGrade;
			m_ZombieSpecial.SpecialUpGrade	+= OnSpecialUpGrade;
			m_ZombieSpecial.SpecialClick	+= OnSpecialClick;
		}
		else
		{
			m_tabController.ClickZombieUpGrade -= OnClickZombieUpGrade;
			m_ZombieHealth.HealthUpGrade	-= OnHealthUpGrade;
			m_ZombieSpecial.SpecialUpGrade	-= OnSpecialUpGrade;
			m_ZombieSpecial.SpecialClick	-= OnSpecialClick;
		}
	}

    /// <summary>
    /// Persists a resume point, not the exact step. UPGRADE, UPGRADE_EVENT and UPGRADE_BUY all save
    /// UPGRADE, so a restart replays the intro, while UPGRADE_SKIP_TIMER, SP1 and SP1_BUY save SP1.
    /// RATING and COMPLETE match no case and write nothing, so the last saved value stays.
    /// </summary>
    private void SaveUpgradeState()
    {
        switch (m_upgState)
        {
            case ZombieUpGradeStae.UPGRADE:
            case ZombieUpGradeStae.UPGRADE_EVENT:
			case ZombieUpGradeStae.UPGRADE_BUY:
				SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.CurrentZombieUpgradeState = ZombieUpGradeStae.UPGRADE;
                break;
            case ZombieUpGradeStae.UPGRADE_SKIP_TIMER:
            case ZombieUpGradeStae.SP1:
            case ZombieUpGradeStae.SP1_BUY:
				SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.CurrentZombieUpgradeState = ZombieUpGradeStae.SP1;
                break;
        }
    }

    protected override void OnDestroy()
    {
        UIEventListener.Get(m_OkButton).onClick -= OnOkClick;
        base.OnDestroy();
    }

    /// <summary>
    /// Handlers are removed first so no later event can change the step. The zombie card colliders
    /// come back after 0.2 seconds and the HUD is shown again. The preference data then gets
    /// COMPLETE, a cleared upgrade-tutorial flag and a store tutorial state of NONE.
    /// </summary>
    protected override void EndPhase()
	{
		ActionActiveDeactive(false);
        Invoke("ZombieCardColider", 0.2f);
        m_menuFtueMag.GetZombieStoreFtue.OnHudButton(true, false);
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.CurrentZombieUpgradeState = ZombieUpGradeStae.COMPLETE;
		SecureData.GameManager.Instance.ISZombieUpGradeFTUE = false;
		SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieUpGradeState = SecureData.GameManager.Instance.ISZombieUpGradeFTUE;
		// The stage passes through FTUE_PENDING and ends as FTUE_COMPLET after the buttons below
		// are restored; only the final value remains.
		SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_PENDING;
		
		SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.NONE;
		
		// Re-enables the bio button's collider that OnReset turned off. Toggling the UIButton off
		// and on makes its OnDisable and OnEnable run again after the collider change.
		if(m_BioButton != null)
		{
			BoxCollider bc = m_BioButton.GetComponent<BoxCollider>();
			bc.enabled = true;
			UIButton ub = m_BioButton.GetComponent<UIButton>();
			ub.enabled = false;
        	ub.enabled = true;
		}

		// Undoes the SP1 step, which left only the first special move clickable.
		EnableDisableSpButton(m_sp2Button, true);
		EnableDisableSpButton(m_sp3Button, true);

		SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_COMPLET;
		
    	base.EndPhase();
    }

    /// <summary>
    /// Keeps the end callback in the inherited m_onEnd instead of calling the base method.
    /// </summary>
    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }


    /// <summary>
    /// Called by name through Invoke from EndPhase, so the string there must match this method's
    /// name.
    /// </summary>
    private void ZombieCardColider()
    {
        m_menuFtueMag.GetZombieStoreFtue.DisableZombieCardCollider(false);
    }

    #region zombie Functions

    /// <summary>
    /// Puts the lab screen into its tutorial layout. Extra objects are hidden, every pointer and
    /// indicator is off, and the back pointer is off. The cash upgrade and bio buttons are blocked,
    /// while Health and Special are interactive. The step itself is built 0.1 seconds later by
    /// SetState.
    /// </summary>
    public void OnReset()
    {
        m_handler.OnObjState(false);
        // OnButtonEnabledWithParent reads m_Parent, so the skip-timer pointer must be tied to its
        // button before any call that blocks or restores that button.
        m_SkipTimer.m_Parent = m_SkipTimerBtn;
        CallToActionIsEnabled(m_SkipTimer, false);
		CallToActionIsEnabled(m_UpgradebuyCallToAction, false);
		CallToActionIsEnabled(m_Sp1BuyCallToAction, false);
		CallToActionIsEnabled(m_spbuttonCallToAction, false);
		m_UpGradeManager.OnBackCalltoAction(false);
		
		#region Buttons
		OnButtonEnable(m_upgradeCashButton, false);
		
		if(m_BioButton != null)
		{
			BoxCollider bc = m_BioButton.GetComponent<BoxCollider>();
			bc.enabled = false;
			UIButton ub = m_BioButton.GetComponent<UIButton>();
			ub.enabled = false;
        	ub.enabled = true;
		}
		#endregion
		
		ResetIndector();
		
		#region Collider Enable disable
		IsEnableColliderWidget(m_Health, true);
		IsEnableColliderWidget(m_Special, true);
		#endregion
		
		Invoke("SetState", 0.1f);
    }

    /// <summary>
    /// Toggles only the BoxCollider, with no UIButton refresh; an object without a collider is
    /// skipped.
    /// </summary>
    private void EnableDisableSpButton(GameObject _obj, bool _flag)
    {
        BoxCollider bx2 = _obj.GetComponent<BoxCollider>();
        if (bx2 != null)
        {
            bx2.enabled = _flag;
        }
    }
    
    #region Enable Disable Collider Button
    /// <summary>
    /// Blocks every energy button. Each entry needs both a BoxCollider and a UIButton, because
    /// neither lookup is null-checked.
    /// </summary>
    private void EnergyButtonEnable()
    {
        for (int i = 0; i < m_EnergyButton.Length; i++)
        {
            BoxCollider bc = m_EnergyButton[i].GetComponent<BoxCollider>();
            bc.enabled = false;
            UIButton ub = m_EnergyButton[i].GetComponent<UIButton>();
            ub.enabled = false;
            ub.enabled = true;
        }
    }

    /// <summary>
    /// Both components are optional here, and the UIButton is cycled off and on whatever _flag is.
    /// </summary>
    private void OnButtonEnable(GameObject _obj, bool _flag)
    {
        BoxCollider bx = _obj.GetComponent<BoxCollider>();
        if (bx != null)
        {
            bx.enabled = _flag;
        }
        UIButton ub = _obj.GetComponent<UIButton>();
        if (ub != null)
        {
            ub.enabled = false;
            ub.enabled = true;
        }
    }

    #region Enable Disable
    /// <summary>
    /// Toggles the collider and the widget together. The object must carry both, because neither
    /// lookup is null-checked.
    /// </summary>
    private void IsEnableColliderWidget(GameObject _obj, bool _flag)
    {
        BoxCollider bx = _obj.GetComponent<BoxCollider>();
        bx.enabled = _flag;
        UIWidget ux = _obj.GetComponent<UIWidget>();
        ux.enabled = _flag;
    }

    #endregion
    #endregion Enable Disable Collider Button

    /// <summary>
    /// The pointer is either shown and started, or stopped and hidden, in one call; a null pointer
    /// is ignored.
    /// </summary>
    private void CallToActionIsEnabled(CallToAction _obj, bool _flag)
    {
        if (_obj != null)
        {
            _obj.StartCallToAction = _flag;
            _obj.gameObject.SetActive(_flag);
        }
    }

    /// <summary>
    /// Acts on the button the pointer belongs to, not on the pointer itself. The pointer may be
    /// null, but its m_Parent may not.
    /// </summary>
    private void OnButtonEnabledWithParent(CallToAction _obj, bool _flag)
    {
        if (_obj != null)
        {
            GameObject _parent = _obj.m_Parent;
            BoxCollider bx = _parent.GetComponent<BoxCollider>();
            if (bx != null)
            {
                bx.enabled = _flag;
            }
            UIButton ub = _parent.GetComponent<UIButton>();
            if (ub != null)
            {
                ub.enabled = false;
                ub.enabled = true;
            }
        }
    }
    
    /// <summary>
    /// Hides and stops every step indicator. SetState calls this first, so only an indicator the
    /// new step turns back on is visible.
    /// </summary>
    private void ResetIndector()
    {
        for (int i = 0; i < m_indicator.Length; i++)
        {
            m_indicator[i].gameObject.SetActive(false);
            m_indicator[i].StartCallToAction = false;
        }
    }
    
    /// <summary>
    /// Builds the current step from scratch: indicators are cleared and the checkpoint saved. Then
    /// the case for m_upgState sets the message text, speaker, anchor offset, pointers and
    /// colliders. It is called directly by the click handlers and through Invoke by OnReset and
    /// OnHealthUpGrade.
    /// </summary>
    private void SetState()
    {
        ResetIndector();
        Debug.Log("KOVAC  :  Upgrade State  : " + m_upgState);
        SaveUpgradeState();
        switch (m_upgState)
		{

		// Clearing m_isOkEnable lets Update play the follow-up animations once this message's
		// animation 1 finishes.
		case ZombieUpGradeStae.UPGRADE:
				m_firstNpcMessage.OnReset();
				m_isOkEnable = false;
				m_firstNpcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE02");
				m_firstNpcMessage.SetCharacter = "npc1_Lucrezia";
				m_firstNpcMessage.ShowMessage();
			break;

        case ZombieUpGradeStae.UPGRADE_EVENT:
			    // Offset (0.11, -0.15) places the small message higher than the -0.4 used by later
			    // steps. runOnlyOnce makes the anchor position it once instead of every frame.
			    m_anchor.relativeOffset = new Vector2(0.11f, -0.15f);
                m_anchor.enabled = true;
                m_anchor.runOnlyOnce = true;

                m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE03");
				m_npcMessage.SetCharacter = "npc_lucrezia_small";
				m_npcMessage.ShowMessage();

                // Indicator 0 is the only one any step turns on. Health stays disabled until the
                // HEALTH tab is clicked, and then OnClickZombieUpGrade re-enables it.
                m_indicator[0].gameObject.SetActive(true);
                m_indicator[0].StartCallToAction = true;
                IsEnableColliderWidget(m_Health, false);
			
			break;
		case ZombieUpGradeStae.UPGRADE_BUY:
            m_npcMessage.OnReset();
			
            m_anchor.relativeOffset = new Vector2(0.11f, -0.4f);
            m_anchor.enabled = true;
            m_anchor.runOnlyOnce = true;

            m_isCallUpgrade = true;
				m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE04");
				m_npcMessage.SetCharacter = "npc_lucrezia_small";
				m_npcMessage.ShowMessage();
				
				CallToActionIsEnabled(m_UpgradebuyCallToAction, true);
			
			break;
		case ZombieUpGradeStae.UPGRADE_SKIP_TIMER:
            m_anchor.relativeOffset = new Vector2(0.11f, -0.4f);
            m_anchor.enabled = true;
            m_anchor.runOnlyOnce = true;

            m_isCallUpgrade = true;
				m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE05");
				m_npcMessage.SetCharacter = "npc_lucrezia_small";
				m_npcMessage.ShowMessage();
				
				CallToActionIsEnabled(m_SkipTimer, true);
					
                // As the delivery callback, OnHealthUpGrade moves this step to RATING when the
                // upgrade is delivered, and it removes itself on that transition.
                SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.UpgradeDeliveredCallback = OnHealthUpGrade;
                ((ZombieUpGradeFtueManager)m_ftueMag).AddGoldCurrency();
			
			break;
		case ZombieUpGradeStae.RATING:
				m_npcMessage.OnReset();
				m_isOkEnable = false;
				m_firstNpcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE06");
				m_firstNpcMessage.SetCharacter = "npc1_Lucrezia";
				m_firstNpcMessage.ShowMessage();

				// The level shown is read from the zombie captured in Start.
				m_zombieLabel.text = m_selectedZombieConfigOnScreen.MyZombie.ZombieLevel.ToString();

			break;
		case ZombieUpGradeStae.SP1:
            m_npcMessage.OnReset();

            m_anchor.relativeOffset = new Vector2(0.11f, -0.4f);
            m_anchor.enabled = true;
            m_anchor.runOnlyOnce = true;

				// Only the first special stays clickable during SP1 and SP1_BUY; EndPhase and
				// OnResetDefault re-enable the other two.
				EnableDisableSpButton(m_sp2Button, false);
				EnableDisableSpButton(m_sp3Button, false);
				CallToActionIsEnabled(m_spbuttonCallToAction, true);
				
				m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE07");
				m_npcMessage.SetCharacter = "npc_lucrezia_small";
				m_npcMessage.ShowMessage();
				// Special stays disabled until OnSpecialUpGrade re-enables it.
				IsEnableColliderWidget(m_Special, false);
			
			break;
            //BUY STATE
		case ZombieUpGradeStae.SP1_BUY:
            // The tab pointer is swapped for the buy pointer of the same special.
            CallToActionIsEnabled(m_spbuttonCallToAction, false);
            m_npcMessage.OnReset();

            m_anchor.relativeOffset = new Vector2(0.11f, -0.4f);
            m_anchor.enabled = true;
            m_anchor.runOnlyOnce = true;

				m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE08");
				m_npcMessage.SetCharacter = "npc_lucrezia_small";
				m_npcMessage.ShowMessage();
				
				CallToActionIsEnabled(m_Sp1BuyCallToAction, true);
			
			break;
		case ZombieUpGradeStae.COMPLETE:
            m_npcMessage.OnReset();
				m_isOkEnable = false;
				m_firstNpcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("UPGRADE_FTUE09");
				m_firstNpcMessage.SetCharacter = "npc1_Lucrezia";
				m_firstNpcMessage.ShowMessage();
			break;
		// Any unlisted state leaves the screen as OnReset and ResetIndector left it.
		default:

		    break;
		}
    }

    private void OnClickZombieUpGrade(TabButton _tab)
    {
        // The HEALTH tab moves to UPGRADE_BUY from any step, and ENERGY or other tabs are ignored.
        // The special tab moves to SP1_BUY once; the guard keeps a repeat click from rebuilding
        // and resetting the message.
        if (_tab is ZombieLabel)
        {
            ZombieLabel zombieLabel = (ZombieLabel)_tab;
            switch (zombieLabel.GetTab)
            {
                case ZombieLabel.ZombieTab.ENERGY:
                    break;
                case ZombieLabel.ZombieTab.HEALTH:

                    // Re-enables Health, which UPGRADE_EVENT disabled.
                    IsEnableColliderWidget(m_Health, true);

					//Add BUY State
					m_upgState = ZombieUpGradeStae.UPGRADE_BUY;
					SetState();
                    break;
                default:
                    break;
            }
        }

        if (_tab is SPTapButton)
        {
			//Add BUY State
			if(m_upgState != ZombieUpGradeStae.SP1_BUY)
			{
				m_upgState = ZombieUpGradeStae.SP1_BUY;
				SetState();
			}
        }
    }

    //Add BUY State
    private void OnHealthUpGrade(string a_str = null)
    {
        // Serves both the HealthUpGrade event and the delivery callback set in UPGRADE_SKIP_TIMER,
        // and a_str is never read. UPGRADE_BUY goes to UPGRADE_SKIP_TIMER and UPGRADE_SKIP_TIMER
        // goes to RATING, each built half a second later. In any other step only m_isCallUpgrade
        // changes.
        if (m_upgState == ZombieUpGradeStae.UPGRADE_BUY)
        {
            CallToActionIsEnabled(m_UpgradebuyCallToAction, false);
            OnButtonEnabledWithParent(m_UpgradebuyCallToAction, false);
            m_upgState = ZombieUpGradeStae.UPGRADE_SKIP_TIMER;
            Invoke("SetState", 0.5f);
        }
        else if (m_upgState == ZombieUpGradeStae.UPGRADE_SKIP_TIMER)
        {
            // Clearing the callback first keeps a later delivery notice from reaching this handler
            // once the step has moved on.
            SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.UpgradeDeliveredCallback = null;
            CallToActionIsEnabled(m_SkipTimer, false);
            OnButtonEnabledWithParent(m_SkipTimer, false);
            m_upgState = ZombieUpGradeStae.RATING;
            Invoke("SetState", 0.5f);
		}
		m_isCallUpgrade = false;
    }

    #region Special Events
    /// <summary>
    /// Closes the special step: both special pointers are hidden, their buttons' colliders turned
    /// off and Special re-enabled. COMPLETE is then built immediately, without the delay the health
    /// steps use.
    /// </summary>
    private void OnSpecialUpGrade()
    {
		CallToActionIsEnabled(m_Sp1BuyCallToAction, false);
		OnButtonEnabledWithParent(m_Sp1BuyCallToAction, false);
        CallToActionIsEnabled(m_spbuttonCallToAction, false);
        OnButtonEnabledWithParent(m_spbuttonCallToAction, false);
        IsEnableColliderWidget(m_Special, true);
        m_upgState = ZombieUpGradeStae.COMPLETE;
        SetState();
    }

    /// <summary>
    /// Clicking a special moves to SP1_BUY from any other step, with the same transition and guard
    /// as the special tab.
    /// </summary>
    private void OnSpecialClick()
    {
      //Add BUY State
      if(m_upgState != ZombieUpGradeStae.SP1_BUY)
      {
        m_upgState = ZombieUpGradeStae.SP1_BUY;
        SetState();
      }
    }
    #endregion Special Events


    /// <summary>
    /// Undoes the tutorial layout. Extra objects are shown, and the cash, special and
    /// pointer-parent buttons become clickable. Every pointer and indicator is hidden, Health and
    /// Special are disabled, and the HUD back and next pointers are turned on.
    /// </summary>
    public override void OnResetDefault()
	{
		m_handler.OnObjState(true);
		CallToActionIsEnabled(m_UpgradebuyCallToAction, false);
		OnButtonEnable(m_upgradeCashButton, true);
		EnableDisableSpButton(m_sp2Button, true);
		EnableDisableSpButton(m_sp3Button, true);
		CallToActionIsEnabled(m_Sp1BuyCallToAction, false);
		CallToActionIsEnabled(m_spbuttonCallToAction, false);
        OnButtonEnabledWithParent(m_Sp1BuyCallToAction, true);
        OnButtonEnabledWithParent(m_spbuttonCallToAction, true);
		OnButtonEnabledWithParent(m_UpgradebuyCallToAction, true);
		OnButtonEnabledWithParent(m_SkipTimer, true);
		ResetIndector();
		
		IsEnableColliderWidget(m_Health, false);
		IsEnableColliderWidget(m_Special, false);
		m_UpGradeManager.OnBackCalltoAction(true);
        m_UpGradeManager.OnNextCalltoAction(true);
		
		base.OnResetDefault();
	}

    /// <summary>
    /// Method called when the OK button is clicked.
    /// </summary>
    /// <param name="_obj">_object.</param>
    private void OnOkClick(GameObject _obj)
    {
        switch (m_upgState)
        {
            case ZombieUpGradeStae.UPGRADE:

			// The OK button does nothing outside UPGRADE, RATING and COMPLETE.
			m_upgState = ZombieUpGradeStae.UPGRADE_EVENT;
				m_firstNpcMessage.OnReset();
				SetState();
				
					// The saved flag is set by AddCurrency, so the silver is granted once across
					// this call and the manager's Start.
					if(!SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieUpgradeCurrency)
						m_UpGradeManager.AddCurrency();
        		
			break;
            case ZombieUpGradeStae.RATING:
                // Ends the phase when the player upgraded health or the first special's current
                // upgrade is no longer free; otherwise the special steps follow.
                if (m_UpGradeManager.m_isSelfUpgrade || m_UpGradeManager.IsSpUpgraded())
                {
                    EndPhase();
                }
                else
                {
                    m_upgState = ZombieUpGradeStae.SP1;
                    m_firstNpcMessage.OnReset();
                    SetState();
                }
			break;
            case ZombieUpGradeStae.COMPLETE:
				EndPhase();
			break;
            default:

                break;
        }
    }
    #endregion zombie Functions


    /// <summary>
    /// Run by name through Invoke from OnEnable, 0.2 seconds after the component is enabled.
    /// </summary>
    private void OnHud()
    {
        m_menuFtueMag.GetZombieStoreFtue.OnHudButton(false, false);
    }

    #region Back Action
    /// <summary>
    /// Turns the HUD back pointer off and restores the bio button the same way EndPhase does.
    /// </summary>
    private void BackCall()
    {
        Debug.Log("---------------------  Zombie Upgrade -----------------");
        m_UpGradeManager.OnBackCalltoAction(false);

        #region Buttons
        if (m_BioButton != null)
        {
            BoxCollider bc = m_BioButton.GetComponent<BoxCollider>();
            bc.enabled = true;
            UIButton ub = m_BioButton.GetComponent<UIButton>();
            ub.enabled = false;
            ub.enabled = true;
        }

        #endregion
    }
    #endregion Back Action
}
