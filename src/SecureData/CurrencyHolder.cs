using CodeStage.AntiCheat.ObscuredTypes;

namespace SecureData
{
    /// <summary>
    /// An amount of gold and silver coins: a balance (the player's purse) or a price. In a price a
    /// negative amount (the data uses -9) means "not sold for that currency", and a price with no
    /// positive amount is free. The player's purse is made with a save key and saves every change.
    /// </summary>
    [System.Serializable]
    public class CurrencyHolder
    {
        #region Variables

        [UnityEngine.SerializeField]
        ObscuredInt m_goldCoins;
        [UnityEngine.SerializeField]
        ObscuredInt m_silverCoins;

        /// <summary>
        /// Save key of the player's purse; null for prices and rewards, which are never saved.
        /// </summary>
        string m_saveKey;

        const string m_goldKey = "_goldCoins";
        const string m_silverKey = "_silverCoins";

        #endregion

        #region Constructors

        public CurrencyHolder()
        {
        }

        public CurrencyHolder(int a_goldCoins, int a_silverCoins)
        {
            m_goldCoins = a_goldCoins;
            m_silverCoins = a_silverCoins;
        }

        /// <summary>
        /// The player's purse: loads the balances saved under a_saveKey (the defaults on a first
        /// launch) and saves every later change.
        /// </summary>
        public CurrencyHolder(string a_saveKey, int a_defaultGold, int a_defaultSilver)
        {
            m_saveKey = a_saveKey;
            m_goldCoins = DataUtility.GetInt(m_saveKey + m_goldKey, a_defaultGold);
            m_silverCoins = DataUtility.GetInt(m_saveKey + m_silverKey, a_defaultSilver);
        }

        #endregion

        #region Properties

        public int GoldCoins
        {
            get { return m_goldCoins; }
            set { m_goldCoins = value; Save(); }
        }

        public int SilverCoins
        {
            get { return m_silverCoins; }
            set { m_silverCoins = value; Save(); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a_amount of gold or silver; other currency types hold no balance here.
        /// </summary>
        public void AddCurrency(eCurrencyType a_type, int a_amount)
        {
            if (a_type == eCurrencyType.CURRENCY_GOLD_COINS)
                GoldCoins = m_goldCoins + a_amount;
            else if (a_type == eCurrencyType.CURRENCY_SILVER_COINS)
                SilverCoins = m_silverCoins + a_amount;
        }

        /// <summary>
        /// Takes the positive amounts of a price from this balance, with no check.
        /// </summary>
        public void SubtractCurrency(CurrencyHolder a_cost)
        {
            if (a_cost.GoldCoins > 0)
                m_goldCoins = m_goldCoins - a_cost.GoldCoins;
            if (a_cost.SilverCoins > 0)
                m_silverCoins = m_silverCoins - a_cost.SilverCoins;
            Save();
        }

        /// <summary>
        /// Pays a_cost in the chosen currency. Fails, taking nothing, when the price is not sold
        /// for that currency (negative) or the balance is short. CURRENCY_FREE succeeds only for a
        /// free price.
        /// </summary>
        public bool ExecutePurchase(eCurrencyType a_type, CurrencyHolder a_cost)
        {
            if (a_type == eCurrencyType.CURRENCY_FREE)
                return a_cost.GetFreeStatus();

            if (a_type == eCurrencyType.CURRENCY_GOLD_COINS)
            {
                if (a_cost.GoldCoins < 0 || a_cost.GoldCoins > m_goldCoins)
                    return false;
                GoldCoins = m_goldCoins - a_cost.GoldCoins;
                return true;
            }

            if (a_type == eCurrencyType.CURRENCY_SILVER_COINS)
            {
                if (a_cost.SilverCoins < 0 || a_cost.SilverCoins > m_silverCoins)
                    return false;
                SilverCoins = m_silverCoins - a_cost.SilverCoins;
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for a price with no positive amount in either currency.
        /// </summary>
        public bool GetFreeStatus()
        {
            return m_goldCoins <= 0 && m_silverCoins <= 0;
        }

        /// <summary>
        /// Takes both amounts of a_other.
        /// </summary>
        public void Copy(CurrencyHolder a_other)
        {
            m_goldCoins = a_other.GoldCoins;
            m_silverCoins = a_other.SilverCoins;
            Save();
        }

        #endregion

        #region Private methods

        void Save()
        {
            if (m_saveKey == null)
                return;
            DataUtility.SetInt(m_saveKey + m_goldKey, m_goldCoins);
            DataUtility.SetInt(m_saveKey + m_silverKey, m_silverCoins);
        }

        #endregion
    }
}
