using I2.Loc;
using UnityEngine;

/// <summary>
/// Tells the player that the weapon or armor they tried to equip has no durability left and must
/// be recharged first.
/// </summary>
public class EquipmentDurabilityAlertPopup : RG.POPUP.PopUp
{
    [SerializeField]
    private UISprite m_durabilityIcon;
    [SerializeField]
    private UILabel m_labTitle;
    [SerializeField]
    private UILabel m_labMessage;

    /// <summary>
    /// Shows the weapon durability on the Weapons tab and the armor durability on any other.
    /// </summary>
    public void SetPopup(eStoreTab a_tab)
    {
        if (a_tab == eStoreTab.Weapons)
        {
            m_durabilityIcon.spriteName = StringIdentifier.SPRITE_WEAPON_DURABILITY;
            m_labTitle.text = ScriptLocalization.Get("KEY_WEAPONS").ToUpper();
        }
        else
        {
            m_durabilityIcon.spriteName = StringIdentifier.SPRITE_ARMOR_DURABILITY;
            m_labTitle.text = ScriptLocalization.Get("KEY_ARMOR").ToUpper();
        }
        m_labMessage.text = ScriptLocalization.Get(StringIdentifier.KEY_DURABILITY);
    }

    /// <summary>
    /// The OK button.
    /// </summary>
    public void OnOkClicked()
    {
        Close();
    }
}
