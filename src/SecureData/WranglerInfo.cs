using System.Collections.Generic;
using UnityEngine;

namespace SecureData
{
    /// <summary>
    /// The player's wrangler level, and the level table read from
    /// StringIdentifier.PATH_WRANGLER_DATA_INFO + "WranglerLevels" (one level a line: level, XP to
    /// the next level, reward type, reward currency, reward amount; an empty reward type means no
    /// reward).
    /// </summary>
    public class WranglerInfo
    {
        #region Variables
        const string m_fileName = "WranglerLevels";
        const string m_levelKey = "Wrangler_level";

        int m_wranglerLevel;
        /// <summary>XP needed to leave each level; index 0 is level 1.</summary>
        List<int> m_xpSteps;
        /// <summary>Reward on reaching each level (null for none); index 0 is level 1.</summary>
        List<WranglerRewardInfo> m_rewards;
        CurrencyHolder m_currency;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the level table and the saved level. Rewards are paid into a_currency.
        /// </summary>
        public WranglerInfo(CurrencyHolder a_currency)
        {
            m_currency = a_currency;
            m_xpSteps = new List<int>();
            m_rewards = new List<WranglerRewardInfo>();

            foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_WRANGLER_DATA_INFO + m_fileName))
            {
                m_xpSteps.Add(Utility.ParseStrToInt(l_values[1], 0));
                if (l_values[2] == string.Empty)
                {
                    m_rewards.Add(null);
                }
                else
                {
                    m_rewards.Add(new WranglerRewardInfo(Utility.ParseEnum<eWranglerRewardType>(eWranglerRewardType.CURRENCY, l_values[2]),
                                                         Utility.ParseEnum<eCurrencyType>(eCurrencyType.NONE, l_values[3]),
                                                         Utility.ParseStrToInt(l_values[4], 0)));
                }
            }

            m_wranglerLevel = DataUtility.GetInt(m_levelKey, 1);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Current level, from 1. Setting it saves it.
        /// </summary>
        public int WranglerLevel
        {
            get { return m_wranglerLevel; }
            set
            {
                m_wranglerLevel = value;
                DataUtility.SetInt(m_levelKey, m_wranglerLevel);
            }
        }

        /// <summary>
        /// XP needed to leave the current level (the last level's figure beyond the table).
        /// </summary>
        public int XPStep
        {
            get { return m_xpSteps[Mathf.Min(m_wranglerLevel, m_xpSteps.Count) - 1]; }
        }

        /// <summary>
        /// True at the last level of the table or beyond.
        /// </summary>
        public bool IsMaxLevel
        {
            get { return m_wranglerLevel >= m_xpSteps.Count; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The reward given on reaching the current level, or null.
        /// </summary>
        public WranglerRewardInfo GetCurrentReward()
        {
            if (m_wranglerLevel > m_rewards.Count)
                return null;
            return m_rewards[m_wranglerLevel - 1];
        }

        /// <summary>
        /// Goes up one level and pays its currency reward.
        /// </summary>
        public void LevelUp()
        {
            WranglerLevel = m_wranglerLevel + 1;

            WranglerRewardInfo l_reward = GetCurrentReward();
            if (l_reward != null && l_reward.RewardType == eWranglerRewardType.CURRENCY)
            {
                if (l_reward.CurrencyType == eCurrencyType.CURRENCY_GOLD_COINS)
                    m_currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, l_reward.Amount.GoldCoins);
                else
                    m_currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, l_reward.Amount.SilverCoins);
            }
        }
        #endregion
    }
}
