using UnityEngine;
using SecureData;

public class CurrencyDisplayController : MonoBehaviour
{
	[SerializeField]
	private UILabel m_labReward;

	[SerializeField]
	private UISprite m_currencyIcon;

	/// <summary>
	/// Gets Sets reward currency and return currency amount
	/// </summary>
	/// <returns>The set reward.</returns>
	/// <param name="a_currency">A_currency.</param>
	/// <param name="a_scale">Scale applied to the currency icon.</param>
	public int GetSetCurrency(CurrencyHolder a_currency, float a_scale = 1.0f)
	{
		int currencyVal = 0 ;
		//if silver value greater than 0 so utilize silver reward
		//otherwise show gold reward
		if(a_currency.SilverCoins > 0 || (a_currency.SilverCoins >= 0 && a_currency.GoldCoins <= 0))
		{
			currencyVal = GetSetSilverCurrency(a_currency,a_scale);
		}else if(a_currency.GoldCoins > 0)
		{
			currencyVal = GetSetGoldCurrency(a_currency,a_scale);
		}
		return currencyVal;
	}

	public int GetSetSilverCurrency(CurrencyHolder a_currency, float a_scale = 1.0f)
	{
		if(a_currency.SilverCoins >= 0)
		{
			m_labReward.text = a_currency.SilverCoins.ToString();
			m_currencyIcon.spriteName = "coin_topbar_icon";
			// Scale is applied only when it is not 1, so the default leaves any earlier scale in
			// place.
			if(a_scale != 1.0f)
			{
				m_currencyIcon.transform.localScale = new Vector3(a_scale,a_scale,a_scale);
			}
			return a_currency.SilverCoins;
		}
		return 0;
	}

	public int GetSetGoldCurrency(CurrencyHolder a_currency, float a_scale = 1.0f)
	{
		if(a_currency.GoldCoins > 0)
		{
			m_labReward.text = a_currency.GoldCoins.ToString();
			m_currencyIcon.spriteName = "cash_topbar_icon";
			if(a_scale != 1.0f)
			{
				m_currencyIcon.transform.localScale = new Vector3(a_scale,a_scale,a_scale);
			}
			return a_currency.GoldCoins;
		}
		return 0;
	}
	public void UpdateCurrencyVal(int a_val)
	{
		m_labReward.text = a_val.ToString();
	}
	public void UpdateCurrencyVal(string a_val)
	{
		m_labReward.text = a_val;
	}
}
