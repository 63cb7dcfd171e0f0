using SecureData;

/// <summary>
/// Stars won in the gacha: QuantitativeValue stars are added to the player's.
/// </summary>
public class GachaItemStars : GachaItemBase
{
	public override void UseThisGachaItem()
	{
		GameManager.Instance.PlayerProfile.BonusStars += QuantitativeValue;
	}
}
