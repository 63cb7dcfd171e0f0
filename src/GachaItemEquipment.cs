using SecureData;

/// <summary>
/// A weapon or an armour won in the gacha: it becomes the player's; one already owned is a
/// duplicate.
/// </summary>
public class GachaItemEquipment : GachaItemBase
{
	Equipment PlayerEquipment
	{
		get
		{
			Inventory l_inventory = GameManager.Instance.PlayerProfile.Inventory;
			return eGachaItemCat == eGachaItemCategory.WEAPON ? l_inventory.WeaponMgr.GetWeaponFromKey(GachaItemID.Trim())
				: l_inventory.ArmorMgr.GetArmorFromKey(GachaItemID.Trim());
		}
	}

	public override bool CheckIfThisItemAlreadyExists()
	{
		return PlayerEquipment.IsPurchased;
	}

	public override void UseThisGachaItem()
	{
		Equipment l_equipment = PlayerEquipment;
		l_equipment.IsLocked = false;
		l_equipment.IsPurchased = true;
	}
}
