using SecureData;

/// <summary>
/// Brain power won in the gacha: ENERGY_FILL fills every slot, ENERGY_SLOTS fills
/// QuantitativeValue slots. With brain power already full it is a duplicate.
/// </summary>
public class GachaItemEnergy : GachaItemBase
{
	public override bool CheckIfThisItemAlreadyExists()
	{
		PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
		return l_profile.BrainPowerFilledSlots >= l_profile.CurrentLevelTotalSlots;
	}

	public override void UseThisGachaItem()
	{
		if (eGachaItemCat == eGachaItemCategory.ENERGY_FILL)
		{
			GameManager.Instance.PlayerProfile.MakeBattleUSeSlotFull();
		}
		else
		{
			GameManager.Instance.PlayerProfile.AddBattleUseSlots(QuantitativeValue);
		}
	}
}
