using SecureData;
using UnityEngine;

/// <summary>
/// A buy button of the lab: the price with its currency icon and, on the buttons of locked items,
/// the wrangler level that unlocks the item.
/// </summary>
public class UIBuyBtnHandler : MonoBehaviour
{
	[SerializeField]
	private UILabel m_labPrice;

	[SerializeField]
	private UISprite m_sprCurrency;

	[SerializeField]
	private UILabel m_labWranglerLvl;

	/// <summary>
	/// The currency a price is paid in: gold, unless its gold amount is the data's "not sold for
	/// gold" mark (-9, or -8), which makes it a silver price. LabManagerController.CheckCurrencyType
	/// uses the same rule.
	/// </summary>
	public eCurrencyType CheckCurrencyType(CurrencyHolder a_cost)
	{
		if ((int)a_cost.GoldCoins != -9 && (int)a_cost.GoldCoins != -8)
		{
			return eCurrencyType.CURRENCY_GOLD_COINS;
		}
		return eCurrencyType.CURRENCY_SILVER_COINS;
	}

	/// <summary>
	/// Shows a_cost in the currency it is paid in.
	/// </summary>
	public void SetPrice(CurrencyHolder a_cost)
	{
		eCurrencyType l_type = CheckCurrencyType(a_cost);
		SetPrice(l_type == eCurrencyType.CURRENCY_GOLD_COINS ? a_cost.GoldCoins : a_cost.SilverCoins, l_type);
	}

	/// <summary>
	/// Shows a_amount with the icon of a_type (gold unless silver is given).
	/// </summary>
	public void SetPrice(int a_amount, eCurrencyType a_type = eCurrencyType.CURRENCY_GOLD_COINS)
	{
		m_labPrice.text = a_amount.ToString();
		m_sprCurrency.spriteName = a_type == eCurrencyType.CURRENCY_SILVER_COINS ? StringIdentifier.SPRITE_SILVER_CURRENCY : StringIdentifier.SPRITE_GOLD_CURRENCY;
	}

	/// <summary>
	/// Shows the wrangler level that unlocks the item, for example "LVL 4".
	/// </summary>
	public void SetWranglerLvlOnBtn(int a_reqWranglerLevel)
	{
		m_labWranglerLvl.text = I2.Loc.ScriptLocalization.Get(StringIdentifier.KEY_LVL) + " " + a_reqWranglerLevel;
	}
}
