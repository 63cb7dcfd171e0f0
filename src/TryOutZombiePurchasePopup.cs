/*
 * Popup offering to buy the type of the zombie currently selected in the player's zombie config
 * manager. SetPopup records the lab controller and that type, fills the localized message and
 * class name, and shows the mauler emblem for MAULER and the brute emblem for any other type.
 * Buying hands the type to MenuConfigObj and switches the lab to its zombie tab, while Later or
 * Escape only close.
 */
using UnityEngine;

public class TryOutZombiePurchasePopup : RG.POPUP.PopUp
{
    [SerializeField]
    private UILabel m_labTryoutPurchaseMsg;

    public GameObject m_bruteClass;
    public GameObject m_maulerClass;
    public UILabel m_className;
    private LabManagerController m_labMgrController;

    private SecureData.eZombieType m_zombieType;

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        // Marks a dialog as open; OnDestroy clears the flag.
        SecureData.GameManager.Instance.ISDialogPop = true;
    }

    public void SetPopup(LabManagerController a_labMgrController)
    {
        m_labMgrController = a_labMgrController;
        m_zombieType = SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type;
        // ZOMBIE_CLASS_KEY is indexed by the enum's integer value, so it needs an entry for every
        // type.
        m_labTryoutPurchaseMsg.text = string.Format(I2.Loc.ScriptLocalization.Get("TRYOUT_PURCHASE"), I2.Loc.ScriptLocalization.Get(StringIdentifier.ZOMBIE_CLASS_KEY[(int)m_zombieType]));
        m_className.text = I2.Loc.ScriptLocalization.Get(StringIdentifier.ZOMBIE_CLASS_KEY[(int)m_zombieType]).ToUpper();
        if(m_zombieType == SecureData.eZombieType.MAULER)
        {
            m_maulerClass.SetActive(true);
            m_bruteClass.SetActive(false);
        }
        else
        {
            m_maulerClass.SetActive(false);
            m_bruteClass.SetActive(true);
        }
    }

    void OnDestroy()
    {

        SecureData.GameManager.Instance.ISDialogPop = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("BACK KEY PRESSED");
            OnLaterClicked();
        }
    }
    //---------------------------------------------------------------------------
    // Buy.
    //---------------------------------------------------------------------------
    public void OnBuyClicked()
    {
        // Set before the lab switches to its zombie tab.
        SecureData.GameManager.Instance.MenuConfigObj.ZombieTypeToBeSelectedInStore = m_zombieType;
        m_labMgrController.ChangeState(eStoreTab.Zombies);
        this.m_labMgrController.SetTopBarForResult();
        Close();
    }
    //---------------------------------------------------------------------------
    // Exit
    //---------------------------------------------------------------------------
    public void OnLaterClicked()
    {
        Close();
    }


}
