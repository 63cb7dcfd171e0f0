using SecureData;

/// <summary>
/// Gold (CASH_GOLD) or silver (CASH_SILVER) won in the gacha: QuantitativeValue coins are added
/// to the player's.
/// </summary>
public class GachaItemCash : GachaItemBase
{
	public override void UseThisGachaItem()
	{
		eCurrencyType l_currency = eGachaItemCat == eGachaItemCategory.CASH_GOLD ? eCurrencyType.CURRENCY_GOLD_COINS : eCurrencyType.CURRENCY_SILVER_COINS;
		GameManager.Instance.PlayerProfile.Currency.AddCurrency(l_currency, QuantitativeValue);
	}
}
