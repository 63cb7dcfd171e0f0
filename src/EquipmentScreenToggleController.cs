using System;
using SecureData;
using UnityEngine;

/// <summary>
/// The base of the equipment stats screen: while the weapon or armour tutorial runs, it tells the
/// tutorial the state of the item each time the screen shows it.
/// </summary>
public class EquipmentScreenToggleController : MonoBehaviour
{
	/// <summary>Raised with the shown item's state, during the weapon and armour tutorials only.</summary>
	public event Action<eStoreItemState> NonPurchaseEvent;

	protected void RaiseNonPurchaseEvent(eStoreItemState a_state)
	{
		if (NonPurchaseEvent != null && (GameManager.Instance.ISZombieWeaponFTUE || GameManager.Instance.ISZombieArmorFTUE))
		{
			NonPurchaseEvent(a_state);
		}
	}
}
