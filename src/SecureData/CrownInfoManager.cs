using System.Collections.Generic;

namespace SecureData
{
	/// <summary>
	/// League crowns: beating a league's boss with a zombie wins that zombie's crown for the
	/// league, once, with its coin reward. The crowns are read from
	/// LeagueCrownReward/LeagueCrownRewards (one a line: league key, zombie key, gold, silver);
	/// which ones are won is saved under "&lt;league&gt;_&lt;zombie&gt;_crownUnlocked".
	/// </summary>
	public class CrownInfoManager
	{
		#region Variables
		private const string m_unlockedKey = "_crownUnlocked";

		/// <summary>Zombie keys with a crown, per league key.</summary>
		private Dictionary<string, List<string>> m_leagueCrowns = new Dictionary<string, List<string>> ();

		/// <summary>Coin reward per "&lt;league&gt;_&lt;zombie&gt;".</summary>
		private Dictionary<string, CurrencyHolder> m_crownRewards = new Dictionary<string, CurrencyHolder> ();
		#endregion

		/// <summary>
		/// Reads the crown data.
		/// </summary>
		public CrownInfoManager ()
		{
			foreach (string[] l_values in TextReaderBase.ReadRows (StringIdentifier.PATH_CROWN_DATA + StringIdentifier.FILE_CROWN_DATA))
			{
				string l_leagueKey = l_values [0];
				string l_zombieKey = l_values [1];
				if (!m_leagueCrowns.ContainsKey (l_leagueKey))
				{
					m_leagueCrowns.Add (l_leagueKey, new List<string> ());
				}
				m_leagueCrowns [l_leagueKey].Add (l_zombieKey);
				m_crownRewards [l_leagueKey + "_" + l_zombieKey] = new CurrencyHolder (Utility.ParseStrToInt (l_values [2], 0), Utility.ParseStrToInt (l_values [3], 0));
			}
		}

		/// <summary>
		/// The league's boss was beaten with a_zombieKey: its crown is won and its reward paid, the
		/// first time only. A zombie with no crown in the league wins nothing.
		/// </summary>
		public void SetUnLockStatus (string a_leagueKey, string a_zombieKey)
		{
			string l_crownKey = a_leagueKey + "_" + a_zombieKey;
			if (!m_crownRewards.ContainsKey (l_crownKey) || IsUnLocked (l_crownKey))
			{
				return;
			}

			DataUtility.SetBool (l_crownKey + m_unlockedKey, true);

			CurrencyHolder l_reward = m_crownRewards [l_crownKey];
			PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
			l_profile.Currency.AddCurrency (eCurrencyType.CURRENCY_GOLD_COINS, l_reward.GoldCoins);
			l_profile.Currency.AddCurrency (eCurrencyType.CURRENCY_SILVER_COINS, l_reward.SilverCoins);
		}

		/// <summary>
		/// Whether every crown of the league is won (true for a league without crowns).
		/// </summary>
		public bool IsAllRewardClaimed (string a_leagueKey)
		{
			List<string> l_zombies;
			if (m_leagueCrowns.TryGetValue (a_leagueKey, out l_zombies))
			{
				foreach (string l_zombieKey in l_zombies)
				{
					if (!IsUnLocked (a_leagueKey + "_" + l_zombieKey))
					{
						return false;
					}
				}
			}
			return true;
		}

		private bool IsUnLocked (string a_crownKey)
		{
			return DataUtility.GetBool (a_crownKey + m_unlockedKey, false);
		}
	}
}
