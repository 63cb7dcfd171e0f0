/*
 * Shows a localised store tip for the selected tab, but only once the FTUE stage is complete or
 * force-complete; before that, the icon and label are hidden. When the lab's parent state machine
 * last came from the STORE state, the generic tip may be replaced by a class, character or
 * knuckles-only tip.
 */
using UnityEngine;
using SecureData;
public class LabTipsController : MonoBehaviour
{
    [SerializeField]
    GameObject m_classIcon;
    [SerializeField]
    UILabel m_label;
    TipsSystem m_tipsSystem;
    public LabManagerController m_labController;
    // Use this for initialization
    void Start ()
    {
	    	
    }
    /// <summary>
    /// Entry point: it decides whether tips are visible at all, then fills the label through
    /// SetTip.
    /// </summary>
    public void ChangeTip(eStoreTab a_tabSelected)
    {
        GameManager lGameManager = GameManager.Instance;
        if (lGameManager.MyFtueManager.CurrentStage == eFtuePhases.FTUE_COMPLET || lGameManager.MyFtueManager.CurrentStage == eFtuePhases.FTUE_FORCE_COMPLETE)
        {
            m_classIcon.SetActive(true);
            m_label.gameObject.SetActive(true);
            SetTip(a_tabSelected);
        }
        else
        {
            m_classIcon.SetActive(false);
            m_label.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Zombies, Armors and Weapons each have their own tip type. Any other tab falls back to the
    /// armour tip. This method depends on m_tipsSystem, which SetTip fetches first.
    /// </summary>
    string GetTipId(eStoreTab a_tabSelected)
    {
        switch (a_tabSelected)
        { 
            case eStoreTab.Zombies:
                return m_tipsSystem.GetTip(eTipType.TIPS_STORE_ZOMBIE);
            case eStoreTab.Armors:
                return m_tipsSystem.GetTip(eTipType.TIPS_STORE_ARMOR);
            case eStoreTab.Weapons:
                return m_tipsSystem.GetTip(eTipType.TIPS_STORE_WEAPON);
        }
        return m_tipsSystem.GetTip(eTipType.TIPS_STORE_ARMOR);
    }
    /// <summary>
    /// Used to set the Tips Text
    /// </summary>
    /// <param name="a_tabSelected"></param>
    void SetTip(eStoreTab a_tabSelected)
    { 
        GameManager lGameManager = GameManager.Instance;
        if (m_tipsSystem == null)
        { 
            // Fetched lazily on the first tip and then reused.
            m_tipsSystem = lGameManager.Tips;
        }
        string lTipId = GetTipId(a_tabSelected);
        m_label.text = I2.Loc.ScriptLocalization.Get(lTipId);
        // Only entries from the STORE state override the generic tip set just above.
        if (m_labController.ParentStateMachine.PreviousState == (uint)eMenuStates.STORE)
        {
            if (a_tabSelected == eStoreTab.Zombies)
            {
                // A selected zombie class takes precedence over a highlighted zombie key. The
                // string "NULL" means no key is set.
                if (lGameManager.MenuConfigObj.ZombieTypeToBeSelectedInStore != eZombieType.MAX)
                {
                    m_label.text = string.Format(I2.Loc.ScriptLocalization.Get("KEY_CLASS_FIGHT_TIP"),
                                                         I2.Loc.ScriptLocalization.Get(StringIdentifier.ZOMBIE_CLASS_KEY[(int)lGameManager.MenuConfigObj.ZombieTypeToBeSelectedInStore]));
                }
                else if (lGameManager.MenuConfigObj.ZombieKeyToBeHightlightdInStore != "NULL")
                {
                    Zombie lZom = m_labController.LabManager.GetZombieConfig(lGameManager.MenuConfigObj.ZombieKeyToBeHightlightdInStore).MyZombie;
                    // When the zombie lookup returns null, the generic tip stays.
                    if (lZom != null)
                    {
                        m_label.text = string.Format(I2.Loc.ScriptLocalization.Get("KEY_CHAR_SPECIFIC_TIP"), I2.Loc.ScriptLocalization.Get(lZom.Name));
                    }
                }
            }
            else if (a_tabSelected == eStoreTab.Weapons && lGameManager.CurrentFightMode.KnucklesOnly == eFightEquipmentPermission.YES)
            {
                // Weapons get this tip only when the current fight mode allows knuckles only.
                m_label.text = string.Format(I2.Loc.ScriptLocalization.Get("KEY_KNUCKLES_ONLY_TIP"));
            }
        }
    }
 }
