using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// The player's zombie configs, one per zombie of the inventory, and which one is selected
    /// (equipped for fights; saved). TemporaryZombieConfig keeps the player's own selection while
    /// a borrowed zombie (try-out, tutorial) is selected.
    /// </summary>
    public class ZombieConfigManager
    {
        #region Variables

        const string m_selectedZombieKey = "SelectedZombieKey";
        const string m_none = "NULL";

        Dictionary<string, AbstractZombieConfig> m_zombieConfigCollection;
        PlayerZombieConfig m_selectedZombieConfig;
        AbstractZombieConfig m_temporaryZombieConfig;

        #endregion

        #region Constructors

        public ZombieConfigManager()
        {
            m_zombieConfigCollection = new Dictionary<string, AbstractZombieConfig>();
        }

        #endregion

        #region Properties

        /// <summary>Configs by zombie key, in the order of the zombie data.</summary>
        public Dictionary<string, AbstractZombieConfig> ZombieConfigCollection
        {
            get { return m_zombieConfigCollection; }
        }

        /// <summary>The zombie the player fights with; null until one is chosen.</summary>
        public PlayerZombieConfig SelectedZombieConfig
        {
            get { return m_selectedZombieConfig; }
            set { m_selectedZombieConfig = value; }
        }

        /// <summary>The player's own selection while a borrowed zombie is selected; else null.</summary>
        public AbstractZombieConfig TemporaryZombieConfig
        {
            get { return m_temporaryZombieConfig; }
            set { m_temporaryZombieConfig = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds a config for every zombie of the player's inventory, with its saved gear, and
        /// selects the saved zombie. Needs the inventory to be initialized.
        /// </summary>
        public void Initialize()
        {
            m_zombieConfigCollection.Clear();
            foreach (KeyValuePair<string, Zombie> l_pair in GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.ZombieCollection)
            {
                PlayerZombieConfig l_config = new PlayerZombieConfig(l_pair.Value);
                l_config.LoadEquippedItems();
                m_zombieConfigCollection.Add(l_pair.Key, l_config);
            }
            m_selectedZombieConfig = GetZombieConfigByKey(DataUtility.GetString(m_selectedZombieKey, m_none));
            m_temporaryZombieConfig = null;
        }

        /// <summary>
        /// The config of the zombie with this key, or null.
        /// </summary>
        public PlayerZombieConfig GetZombieConfigByKey(string a_key)
        {
            AbstractZombieConfig l_config;
            if (a_key != null && m_zombieConfigCollection.TryGetValue(a_key, out l_config))
                return (PlayerZombieConfig)l_config;
            return null;
        }

        /// <summary>
        /// The configs of every zombie of one class.
        /// </summary>
        public Dictionary<string, AbstractZombieConfig> GetAllZombieConfigsOfType(eZombieType a_type)
        {
            Dictionary<string, AbstractZombieConfig> l_configs = new Dictionary<string, AbstractZombieConfig>();
            foreach (KeyValuePair<string, AbstractZombieConfig> l_pair in m_zombieConfigCollection)
            {
                if (l_pair.Value.MyZombie.Type == a_type)
                    l_configs.Add(l_pair.Key, l_pair.Value);
            }
            return l_configs;
        }

        /// <summary>
        /// Saves which zombie is selected.
        /// </summary>
        public void SaveSelectedZombie()
        {
            if (m_selectedZombieConfig != null)
                DataUtility.SetString(m_selectedZombieKey, m_selectedZombieConfig.MyZombie.Key);
        }

        #endregion
    }
}
