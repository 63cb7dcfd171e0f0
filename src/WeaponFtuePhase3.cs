/*
 * Runs the final tutorial step. Shortly after start, it shows the closing NPC message and marks
 * the zombie weapon tutorial as over in the game manager and prefs. Update plays the OK button
 * animations once the message animation finishes. The OK click restores the HUD buttons, unlocks
 * the zombie store tutorial and re-enables all equipment cards. It then marks the tutorial stage
 * complete and ends the phase, which brings back the zombie icon.
 */
using UnityEngine;

public class WeaponFtuePhase3 : FtuePhaseBase
{
    #region PublicAndPrivateVariables
    [SerializeField]
    private ZombieWeaponFtueManager m_Manager;

    [SerializeField]
    private MenuFTUEManager m_menuFtueMag;
    [SerializeField]
    private LabEquipmentDamageUpgradeController m_DamageControl;
    [SerializeField]
    private LabEquipmentBattleUseUpgradeController m_DurabiltyControl;

    [SerializeField]
    private FTUEMessage m_npcMessage;
    [SerializeField]
    private GameObject m_okButton;
    [SerializeField]
    private CallToAction[] m_indecator;

    private int m_messageCount;
    /// <summary>
    /// Guards Update so the OK button animations start once, on the first frame after message
    /// animation 1 finishes.
    /// </summary>
    private bool m_isOkButtonEnable;

    private bool m_isTouch = true;
    #endregion

    #region BaseFunction
    protected override void Start()
    {
        // The handler is removed at the start of OnOkClick, so repeated clicks cannot run the
        // completion twice.
        UIEventListener.Get(m_okButton).onClick += OnOkClick;
        m_npcMessage.OnReset();
        // Delayed by 0.1 seconds through Invoke by name, so the method name string must match
        // ShowMessage.
        Invoke("ShowMessage", 0.1f);
        base.Update();
    }
    // Update is called once per frame
    protected override void Update()
    {
        // The back key only shows a toast here and does not leave the screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("BACK KEY PRESSED");
            SecureData.GameManager.Instance.ShowBackKeyToast();
        }
        if (!m_isOkButtonEnable && m_npcMessage.GetAnimation.ISAnimationFinish(1))
        {
            m_npcMessage.GetAnimation.playForward(3, true);
            m_npcMessage.GetAnimation.playForward(4, true);
            m_isOkButtonEnable = true;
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
        base.OnDisable();
    }

    protected override void OnDestroy()
    {

    }

    protected override void EndPhase()
    {
        // Restores the zombie icon that phase 1 hid.
        m_Manager.OnEnableZombieIcon(true);
        base.EndPhase();
    }

    public override void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
    {
        m_onEnd = a_onEnd;
    }
    #endregion

    #region Reset



    private void ShowMessage()
    {
        m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get("WFTUE_03");
        m_npcMessage.SetCharacter = "npc1_Lucrezia";
        m_npcMessage.ShowMessage();
        // Clearing this flag stops the manager's OnClickBack from re-showing the card
        // call-to-action; the value is also written to the prefs.
        SecureData.GameManager.Instance.ISZombieWeaponFTUE = false;
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieWeaponState = SecureData.GameManager.Instance.ISZombieWeaponFTUE;
        // The stage stays pending until OnOkClick sets it to FTUE_COMPLET.
        SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_PENDING;
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.NONE;
    }

    private void OnHud()
    {
        m_menuFtueMag.GetZombieStoreFtue.OnHudButton(false, false); // false for HUD enable and true for HUd disable;
    }

    /// <summary>
    /// Reuses an existing BoxCollider and UIWidget or adds missing ones, then applies fixed
    /// collider bounds and widget depth 1000; the flag enables or disables both together.
    /// </summary>
    private void AddColiderWidget(GameObject obj, bool _flag)
    {
        BoxCollider collider = null;
        UIWidget _uiWidget = null;
        collider = obj.GetComponent<BoxCollider>();
        if (collider == null)
        {
            collider = obj.AddComponent<BoxCollider>();
        }

        _uiWidget = obj.GetComponent<UIWidget>();
        if (_uiWidget == null)
        {
            _uiWidget = obj.AddComponent<UIWidget>();
        }

        collider.center = new Vector3(90f, -327f, 0f);
        collider.size = new Vector3(515f, 150f, 1f);
        collider.enabled = _flag;
        _uiWidget.depth = 1000;
        _uiWidget.enabled = _flag;

    }
    #endregion

    #region ComponentMethods

    private void OnOkClick(GameObject _obj)
    {
        // Unsubscribes first, so a second click cannot repeat the unlock sequence.
        UIEventListener.Get(m_okButton).onClick -= OnOkClick;
        m_Manager.OnNextCalltoAction(true);
        m_Manager.OnBackCalltoAction(true);
        // Through the manager, this calls phase 1's SetColliderForNonClickableItems(true), which
        // re-enables every card collider and clears the greyed backgrounds.
        m_Manager.SelectedZombieCard(true);
        m_Manager.OnIsLock(false);
        m_menuFtueMag.GetZombieStoreFtue.ResetAll(ZombieStoreFtueState.ZOMBIE_WEAPONE);
        m_menuFtueMag.GetZombieStoreFtue.SetCurrentState();
        m_menuFtueMag.GetZombieStoreFtue.DisableZombieCardCollider(false);
        SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_COMPLET;
        EndPhase();
    }
    #endregion


}
