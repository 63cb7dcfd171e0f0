namespace SecureData
{
    /// <summary>
    /// Reward granted on reaching one wrangler level: an amount of gold or silver, or a gacha spin.
    /// </summary>
    public class WranglerRewardInfo
    {
        #region Variables
        eWranglerRewardType m_rewardType;
        eCurrencyType m_currencyType;
        CurrencyHolder m_amount;
        #endregion

        #region Constructors
        /// <summary>
        /// The amount is put under the currency given; the other currency stays 0.
        /// </summary>
        public WranglerRewardInfo(eWranglerRewardType a_rewardType, eCurrencyType a_currencyType, int a_amount)
        {
            m_rewardType = a_rewardType;
            m_currencyType = a_currencyType;
            m_amount = new CurrencyHolder(0, 0);
            if (a_currencyType == eCurrencyType.CURRENCY_GOLD_COINS)
                m_amount.GoldCoins = a_amount;
            else if (a_currencyType == eCurrencyType.CURRENCY_SILVER_COINS)
                m_amount.SilverCoins = a_amount;
        }
        #endregion

        #region Properties
        /// <summary>Currency or spin.</summary>
        public eWranglerRewardType RewardType
        {
            get { return m_rewardType; }
        }

        /// <summary>Currency of a currency reward.</summary>
        public eCurrencyType CurrencyType
        {
            get { return m_currencyType; }
        }

        /// <summary>Coins given by a currency reward.</summary>
        public CurrencyHolder Amount
        {
            get { return m_amount; }
        }
        #endregion
    }
}
