using System;
using System.Collections.Generic;
using SecureData;

/// <summary>
/// Grants the rewards carried by a push notification. The payload is a JSON object whose keys
/// are currency names and whose values are amounts, e.g.
/// {"CURRENCY_GOLD_COINS": 5, "CURRENCY_SILVER_COINS": 250}.
/// </summary>
public class DropRewardManager
{
	/// <summary>
	/// Adds each gold or silver amount of the payload to the player's currency and saves the
	/// profile. A null payload or another key grants nothing.
	/// </summary>
	public void ManagePushRewards(Dictionary<string, object> a_rewards)
	{
		if (a_rewards == null)
		{
			return;
		}

		PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
		bool l_isGranted = false;
		foreach (KeyValuePair<string, object> l_reward in a_rewards)
		{
			eCurrencyType l_currency = Utility.ParseEnum<eCurrencyType>(eCurrencyType.NONE, l_reward.Key);
			if (l_currency == eCurrencyType.CURRENCY_GOLD_COINS || l_currency == eCurrencyType.CURRENCY_SILVER_COINS)
			{
				l_profile.Currency.AddCurrency(l_currency, Convert.ToInt32(l_reward.Value));
				l_isGranted = true;
			}
		}

		if (l_isGranted)
		{
			l_profile.SaveAllPlayerData();
		}
	}
}
