using System.Collections.Generic;
using Custom.UFE;

namespace SecureData
{
    /// <summary>
    /// Every zombie of the game, read from the zombie data (StringIdentifier.PATH_ZOMBIE_DATA_FOLDER
    /// + "ZombieData", one root child a zombie) through ZombieXMLParser, plus the class advantage
    /// table ("ClassAdvantage" in the same folder). The data warehouse holds one with the plain
    /// definitions; the player's inventory holds another, whose zombies load and save the player's
    /// state (InitializeAllZombies).
    /// </summary>
    public class ZombieManager
    {
        #region Variables

        const string m_zombieDataFile = "ZombieData";
        const string m_classAdvantageFile = "ClassAdvantage";

        ZombieDataReader m_reader;

        /// <summary>Zombies by key, in the order of the data.</summary>
        Dictionary<string, Zombie> m_zombieCollection;

        /// <summary>Percent a hit gains with the class advantage and loses with the disadvantage, by class.</summary>
        Dictionary<eZombieType, float> m_advantageValues;
        Dictionary<eZombieType, float> m_disadvantageValues;

        bool m_isPlayerData;

        #endregion

        #region Constructors

        public ZombieManager()
        {
            m_zombieCollection = new Dictionary<string, Zombie>();
            m_advantageValues = new Dictionary<eZombieType, float>();
            m_disadvantageValues = new Dictionary<eZombieType, float>();
        }

        #endregion

        #region Properties

        public Dictionary<string, Zombie> ZombieCollection
        {
            get { return m_zombieCollection; }
        }

        /// <summary>True for the player's inventory, whose zombies save their state.</summary>
        public bool IsPlayerData
        {
            get { return m_isPlayerData; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads every zombie and the class advantage table from the game data.
        /// </summary>
        public void Initialize()
        {
            m_zombieCollection.Clear();
            m_reader = new ZombieDataReader(StringIdentifier.PATH_ZOMBIE_DATA_FOLDER + m_zombieDataFile);
            List<string> l_keys = m_reader.GetAllZombieKeys();
            for (int i = 0; i < l_keys.Count; i++)
            {
                m_zombieCollection.Add(l_keys[i], m_reader.GetZombieForKey(l_keys[i], this));
            }
            ReadClassAdvantage();
        }

        /// <summary>
        /// Makes these the player's zombies: each loads the player's saved state and from then on
        /// saves its changes.
        /// </summary>
        public void InitializeAllZombies()
        {
            m_isPlayerData = true;
            foreach (KeyValuePair<string, Zombie> l_pair in m_zombieCollection)
            {
                l_pair.Value.Initialize();
            }
        }

        /// <summary>
        /// The zombie with this key, or null.
        /// </summary>
        public Zombie GetZombieByKey(string a_key)
        {
            Zombie l_zombie;
            if (a_key != null && m_zombieCollection.TryGetValue(a_key, out l_zombie))
                return l_zombie;
            return null;
        }

        /// <summary>
        /// A new zombie built from the data for this key, not shared with the collection (an
        /// opponent's levels are set on it); null for an unknown key.
        /// </summary>
        public Zombie CreateZombie(string a_key)
        {
            if (!m_zombieCollection.ContainsKey(a_key))
                return null;
            return m_reader.GetZombieForKey(a_key, null);
        }

        /// <summary>
        /// True when the player owns a zombie of this class.
        /// </summary>
        public bool IsZombieOwnedOfType(eZombieType a_type)
        {
            foreach (KeyValuePair<string, Zombie> l_pair in m_zombieCollection)
            {
                if (l_pair.Value.Type == a_type && l_pair.Value.IsPurchased)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the player this zombie for free, unless a zombie of its class is owned already.
        /// </summary>
        public void AutoProvideZombie(string a_key, eZombieType a_type)
        {
            Zombie l_zombie = GetZombieByKey(a_key);
            if (l_zombie == null || IsZombieOwnedOfType(a_type))
                return;
            l_zombie.IsLocked = false;
            l_zombie.IsPurchased = true;
        }

        /// <summary>
        /// The highest fully upgraded damage of all zombies, the top of the lab's damage bar.
        /// </summary>
        public int GetMaxDamageValueForZombies()
        {
            int l_max = 0;
            foreach (KeyValuePair<string, Zombie> l_pair in m_zombieCollection)
            {
                if (l_pair.Value.MaxDamageUpgradeValue > l_max)
                    l_max = l_pair.Value.MaxDamageUpgradeValue;
            }
            return l_max;
        }

        /// <summary>
        /// Percent a hit of a zombie of a_type gains (positive) or loses (negative) for how its
        /// class stands against the opponent's; 0 when neutral.
        /// </summary>
        public float GetClassAdvantageValue(eZombieType a_type, eClassAdvantageType a_advantage)
        {
            float l_value = 0f;
            if (a_advantage == eClassAdvantageType.ADVANTAGE)
                m_advantageValues.TryGetValue(a_type, out l_value);
            else if (a_advantage == eClassAdvantageType.DIS_ADVANTAGE)
                m_disadvantageValues.TryGetValue(a_type, out l_value);
            return l_value;
        }

        /// <summary>
        /// For each move that zombies of this class unlock (their LockedMoveList), by animation
        /// state: true while no zombie of the class that has the move is owned.
        /// </summary>
        public Dictionary<eAnimationMovesState, bool> GetLockListOfType(eZombieType a_type)
        {
            Dictionary<eAnimationMovesState, bool> l_lockList = new Dictionary<eAnimationMovesState, bool>();
            foreach (KeyValuePair<string, Zombie> l_pair in m_zombieCollection)
            {
                Zombie l_zombie = l_pair.Value;
                if (l_zombie.Type != a_type || l_zombie.LockedMoveList == null)
                    continue;
                for (int i = 0; i < l_zombie.LockedMoveList.Count; i++)
                {
                    eAnimationMovesState l_state = l_zombie.LockedMoveList[i].AnimationState;
                    bool l_isLocked = !l_zombie.IsPurchased;
                    if (l_lockList.ContainsKey(l_state))
                        l_lockList[l_state] = l_lockList[l_state] && l_isLocked;
                    else
                        l_lockList.Add(l_state, l_isLocked);
                }
            }
            return l_lockList;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// One class a line: class, advantage percent, disadvantage percent. "#" starts a comment.
        /// </summary>
        void ReadClassAdvantage()
        {
            m_advantageValues.Clear();
            m_disadvantageValues.Clear();
            foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_ZOMBIE_DATA_FOLDER + m_classAdvantageFile))
            {
                eZombieType l_type = Utility.ParseEnum<eZombieType>(eZombieType.MAX, l_values[0].ToUpper());
                m_advantageValues[l_type] = Utility.ParseStrToFloat(l_values[1], 0f);
                m_disadvantageValues[l_type] = Utility.ParseStrToFloat(l_values[2], 0f);
            }
        }

        #endregion

        #region Reader

        /// <summary>
        /// The zombie parser, also listing the zombie keys (the root's children).
        /// </summary>
        class ZombieDataReader : ZombieXMLParser
        {
            public ZombieDataReader(string a_path) : base(a_path, eParserType.GAME_VAR_DATA, true)
            {
            }

            public List<string> GetAllZombieKeys()
            {
                return GetAllChildrenNodeNamesList("root");
            }
        }

        #endregion
    }
}
