using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// A weapon or armor card of the lab: the equipment it shows, its level, and for armor the zombie
/// that wears it.
/// </summary>
public class LabEquipmentItemStructure : LabItemStructure
{
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_zombieName;
    [SerializeField]
    private GameObject m_disabledBg;

    private Equipment m_equipment;

    /// <summary>
    /// The equipment shown on the card.
    /// </summary>
    public Equipment Equipment
    {
        get { return m_equipment; }
        set { m_equipment = value; }
    }

    /// <summary>
    /// The level text, for example "LVL 1".
    /// </summary>
    public string LVL
    {
        set { m_level.text = value; }
    }

    /// <summary>
    /// Greys the card out (tutorials disable the cards they do not point at).
    /// </summary>
    public bool DisabledBg
    {
        set { m_disabledBg.SetActive(value); }
    }

    /// <summary>
    /// The card's stat bar, with its stat name. Equipment cards carry LabEquipmentUpgradeStructure
    /// bars.
    /// </summary>
    public new LabEquipmentUpgradeStructure GetUpgradeBar(int a_index = 0)
    {
        return (LabEquipmentUpgradeStructure)m_upgradeBar[a_index];
    }

    /// <summary>
    /// Names the zombie that wears the armor. Null (weapon cards) hides the name.
    /// </summary>
    public void SetZombieName(Zombie a_zombie)
    {
        m_zombieName.gameObject.SetActive(a_zombie != null);
        if (a_zombie != null)
        {
            m_zombieName.text = ScriptLocalization.Get(a_zombie.Name).ToUpper();
        }
    }

    /// <summary>
    /// Turns the equip button of an equipped card into an unequip button. Call after SetItem,
    /// which hides it.
    /// </summary>
    public void SetUnEquipBtn()
    {
        EquipBtnVisibility = true;
        m_equipBtnLabel.GetComponent<UILabel>().text = ScriptLocalization.Get(StringIdentifier.KEY_UNEQUIP).ToUpper();
    }
}
