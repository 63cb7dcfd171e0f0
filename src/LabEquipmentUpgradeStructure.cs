using UnityEngine;

/// <summary>
/// The stat bar of an equipment card, with the name of the stat it shows (damage or protection).
/// </summary>
public class LabEquipmentUpgradeStructure : UpgradeBarStructure
{
    [SerializeField]
    private UILabel m_barLabel;

    /// <summary>
    /// The stat's name, shown beside the bar.
    /// </summary>
    public string SetBarLabel
    {
        set { m_barLabel.text = value; }
    }
}
