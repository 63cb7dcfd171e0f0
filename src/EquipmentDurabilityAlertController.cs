using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// Checks, when the lab is entered from the pre-fight or result screen, whether the equipped
/// weapon or armor has run out of durability, and if so opens the insufficient durability alert,
/// whose recharge buttons call RechargeClicked.
/// </summary>
public class EquipmentDurabilityAlertController : MonoBehaviour
{
    private InsufficientDurabilityAlert m_alert;

    /// <summary>
    /// The handler the alert's recharge buttons call with the weapon or armor to refill. Set it
    /// after the check has opened the alert.
    /// </summary>
    public MyDelegates.DelegateVoidSingleParam<Equipment> RechargeClicked
    {
        set { m_alert.RechargeClicked = value; }
    }

    /// <summary>
    /// Opens the alert and returns true when a_previousState is PRE_FIGHT or RESULT and the
    /// equipped zombie's weapon or armor has no battle slots left. Otherwise it returns false.
    /// </summary>
    public bool CheckForInsufficientDurabilityAlertForEquipment(eMenuStates a_previousState, MainMenuUIController a_menuUIController)
    {
        if (a_previousState != eMenuStates.PRE_FIGHT && a_previousState != eMenuStates.RESULT)
        {
            return false;
        }

        AbstractZombieConfig l_config = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        if (!IsOutOfDurability(l_config.MyWeapon) && !IsOutOfDurability(l_config.MyArmor))
        {
            return false;
        }

        m_alert = (InsufficientDurabilityAlert)a_menuUIController.PopupManager.CreatePop(StringIdentifier.POPUP_INSUFFICIENT_DURABILITY_EQUIPMENT, ePopupType.BYGAME, true);
        return true;
    }

    /// <summary>
    /// An unequipped slot (null) is never out of durability.
    /// </summary>
    private bool IsOutOfDurability(Equipment a_equipment)
    {
        return a_equipment != null && a_equipment.BattleSlots <= 0;
    }
}
