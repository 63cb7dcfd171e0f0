using SecureData;

/// <summary>
/// Boosts won in the gacha: QuantitativeValue of them are added to the player's.
/// </summary>
public class GachaItemBoost : GachaItemBase
{
	public override void UseThisGachaItem()
	{
		GameManager.Instance.PlayerProfile.Inventory.BoostMgr.GetBoostByStringID(GachaItemID).PurchaseThisBoost(QuantitativeValue);
	}
}
