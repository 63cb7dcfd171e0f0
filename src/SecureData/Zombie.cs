using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// One zombie fighter as read from the zombie data (ZombieXMLParser): stats, prices, its
    /// health and damage upgrade levels, brain-power (battle use) levels and special moves. A
    /// zombie of the player's inventory also carries the player's state (lock, purchase, reached
    /// levels, try-outs), loaded by Initialize and saved under keys made from Key; a zombie of the
    /// data warehouse (opponents, the tutorial fighter) is never saved.
    /// </summary>
    [System.Serializable]
    public class Zombie : MyGameObjectBase
    {
        #region Variables

        const string m_isLockedKey = "_isLocked";
        const string m_isPurchasedKey = "_isPurchased";
        const string m_tryOutCountKey = "_tryOutCount";
        const string m_unlockOnDefeatKey = "_unlockOnDefeat";
        const string m_zombieLevelKey = "_zombieLevel";
        const string m_healthSaveKey = "_currentHealthUpgrade";
        const string m_damageSaveKey = "_currentDamageUpgrade";
        const string m_battleUseSaveKey = "_currentBattleUse";

        ZombieManager m_myManager;

        string m_key;
        string m_name;
        string m_assetName;
        string m_meshName;
        string m_textureName;
        string m_iconName;
        eZombieType m_type = eZombieType.MAX;
        eEntityType m_entityType = eEntityType.TYPE_ZOMBIE;

        CurrencyHolder m_cost;
        CurrencyHolder m_directCost;

        int m_baseHealth;
        int m_baseDamage;
        int m_reqWranglerLevel;
        int m_xpGained;
        int m_zombieSpeed;
        int m_zombieLevel;
        int m_tryOutCount;
        int m_offerPercent;
        int[] m_colorValues;

        bool m_isToUnlockOnDefeat;
        bool m_isLocked = true;
        bool m_isPurchased;

        Dictionary<string, ZombieHealthUpgrade> m_healthUpgradesCollection = new Dictionary<string, ZombieHealthUpgrade>();
        Dictionary<string, ZombieDamageUpgrade> m_damageUpgradesCollection = new Dictionary<string, ZombieDamageUpgrade>();
        Dictionary<string, ZombieBattleUse> m_battleUseCollection = new Dictionary<string, ZombieBattleUse>();
        List<SpecialMove> m_specialList = new List<SpecialMove>();

        /// <summary>
        /// Reached levels, by collection key. Null only while the collection is empty.
        /// </summary>
        string m_currentHealthUpgradeKey;
        string m_currentDamageUpgradeKey;
        string m_currentBattleUseKey;

        string m_favWeaponKey;
        string m_projectileMoveKey;
        string m_ripMoveKey;
        string m_infoKey;
        List<BasicMove> m_lockedMoveList;
        List<BaseCharacterPassive> m_passiveList = new List<BaseCharacterPassive>();
        List<BaseCharacterPassive> m_immuneList = new List<BaseCharacterPassive>();

        MyDelegates.DelegateVoidSingleParam<string> m_upgradeDeliveredCallback;

        #endregion

        #region Constructors

        public Zombie(ZombieManager a_myManager)
        {
            m_myManager = a_myManager;
            m_cost = new CurrencyHolder();
            m_directCost = new CurrencyHolder();
        }

        #endregion

        #region Properties

        public override string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        public override eEntityType EntityType
        {
            get { return m_entityType; }
            set { m_entityType = value; }
        }

        /// <summary>Localization key of the name.</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>Folder and file stem of the zombie's assets, e.g. "brute_1".</summary>
        public string AssetName
        {
            get { return m_assetName; }
            set { m_assetName = value; }
        }

        public eZombieType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string MeshName
        {
            get { return m_meshName; }
            set { m_meshName = value; }
        }

        public string TextureName
        {
            get { return m_textureName; }
            set { m_textureName = value; }
        }

        /// <summary>File name of the store icon.</summary>
        public string IconName
        {
            get { return m_iconName; }
            set { m_iconName = value; }
        }

        /// <summary>Price once unlocked.</summary>
        public CurrencyHolder Cost
        {
            get { return m_cost; }
        }

        /// <summary>Price while still locked.</summary>
        public CurrencyHolder DirectCost
        {
            get { return m_directCost; }
        }

        public int BaseHealth
        {
            get { return m_baseHealth; }
            set { m_baseHealth = value; }
        }

        public int BaseDamage
        {
            get { return m_baseDamage; }
            set { m_baseDamage = value; }
        }

        /// <summary>Wrangler level at which the zombie unlocks in the store.</summary>
        public int ReqWranglerLevel
        {
            get { return m_reqWranglerLevel; }
            set { m_reqWranglerLevel = value; }
        }

        /// <summary>XP given when the zombie is bought.</summary>
        public int XpGained
        {
            get { return m_xpGained; }
            set { m_xpGained = value; }
        }

        public int ZombieSpeed
        {
            get { return m_zombieSpeed; }
            set { m_zombieSpeed = value; }
        }

        /// <summary>Rating; delivered upgrades raise it.</summary>
        public int ZombieLevel
        {
            get { return m_zombieLevel; }
            set { m_zombieLevel = value; }
        }

        /// <summary>Fights the player may still borrow this zombie for.</summary>
        public int TryOutCount
        {
            get { return m_tryOutCount; }
            set { m_tryOutCount = value; }
        }

        /// <summary>Sale discount shown on the store card, in percent.</summary>
        public int OfferPercent
        {
            get { return m_offerPercent; }
            set { m_offerPercent = value; }
        }

        /// <summary>Tint of the zombie, four ints.</summary>
        public int[] ColorValues
        {
            get { return m_colorValues; }
            set { m_colorValues = value; }
        }

        /// <summary>True while the zombie unlocks only by beating it in a fight.</summary>
        public bool IsToUnlockOnDefeat
        {
            get { return m_isToUnlockOnDefeat; }
            set { m_isToUnlockOnDefeat = value; }
        }

        /// <summary>Setting it saves it (for the player's zombies).</summary>
        public bool IsLocked
        {
            get { return m_isLocked; }
            set
            {
                m_isLocked = value;
                SaveBool(m_isLockedKey, m_isLocked);
            }
        }

        /// <summary>
        /// Setting it saves it (for the player's zombies). A new purchase unlocks the upgrade and
        /// brain-power levels the player's level already allows.
        /// </summary>
        public bool IsPurchased
        {
            get { return m_isPurchased; }
            set
            {
                bool l_isNewPurchase = value && !m_isPurchased;
                m_isPurchased = value;
                SaveBool(m_isPurchasedKey, m_isPurchased);
                if (l_isNewPurchase && IsPlayerZombie)
                {
                    UnlockReachableLevels();
                }
            }
        }

        /// <summary>
        /// Sold in the store: every zombie but one that unlocks only on defeat and is still locked.
        /// </summary>
        public bool IsOnSale
        {
            get { return !(m_isToUnlockOnDefeat && m_isLocked); }
        }

        public Dictionary<string, ZombieHealthUpgrade> HealthUpgradesCollection
        {
            get { return m_healthUpgradesCollection; }
            set { m_healthUpgradesCollection = value; m_currentHealthUpgradeKey = FirstKey(value); }
        }

        public Dictionary<string, ZombieDamageUpgrade> DamageUpgradesCollection
        {
            get { return m_damageUpgradesCollection; }
            set { m_damageUpgradesCollection = value; m_currentDamageUpgradeKey = FirstKey(value); }
        }

        /// <summary>Brain-power levels in order.</summary>
        public Dictionary<string, ZombieBattleUse> BattleUseCollection
        {
            get { return m_battleUseCollection; }
            set { m_battleUseCollection = value; m_currentBattleUseKey = FirstKey(value); }
        }

        /// <summary>Special moves sp_1 to sp_3; each gets this zombie as its parent.</summary>
        public List<SpecialMove> SpecialList
        {
            get { return m_specialList; }
            set
            {
                m_specialList = value;
                for (int i = 0; i < m_specialList.Count; i++)
                {
                    m_specialList[i].Parent = this;
                }
            }
        }

        public string FavWeaponKey
        {
            get { return m_favWeaponKey; }
            set { m_favWeaponKey = value; }
        }

        public string ProjectileMoveKey
        {
            get { return m_projectileMoveKey; }
            set { m_projectileMoveKey = value; }
        }

        public string RipMoveKey
        {
            get { return m_ripMoveKey; }
            set { m_ripMoveKey = value; }
        }

        /// <summary>Localization key of the bio text.</summary>
        public string InfoKey
        {
            get { return m_infoKey; }
            set { m_infoKey = value; }
        }

        /// <summary>Moves that owning this zombie unlocks for its class; may be null.</summary>
        public List<BasicMove> LockedMoveList
        {
            get { return m_lockedMoveList; }
            set { m_lockedMoveList = value; }
        }

        public List<BaseCharacterPassive> PassiveList
        {
            get { return m_passiveList; }
            set { m_passiveList = value; }
        }

        public List<BaseCharacterPassive> ImmuneList
        {
            get { return m_immuneList; }
            set { m_immuneList = value; }
        }

        /// <summary>The health level reached; null when the zombie has none.</summary>
        public ZombieHealthUpgrade CurrentHealthUpgradeLevel
        {
            get { return GetValue(m_healthUpgradesCollection, m_currentHealthUpgradeKey); }
        }

        /// <summary>The damage level reached; null when the zombie has none.</summary>
        public ZombieDamageUpgrade CurrentDamageUpgradeLevel
        {
            get { return GetValue(m_damageUpgradesCollection, m_currentDamageUpgradeKey); }
        }

        /// <summary>The brain-power level reached; null when the zombie has none.</summary>
        public ZombieBattleUse CurrentBattleUse
        {
            get { return GetValue(m_battleUseCollection, m_currentBattleUseKey); }
        }

        /// <summary>The health level after the reached one, or null at the top.</summary>
        public UpgradeBase NextHealthUpgrade
        {
            get { return NextValue(m_healthUpgradesCollection, m_currentHealthUpgradeKey); }
        }

        /// <summary>The damage level after the reached one, or null at the top.</summary>
        public UpgradeBase NextDamageUpgrade
        {
            get { return NextValue(m_damageUpgradesCollection, m_currentDamageUpgradeKey); }
        }

        /// <summary>Base health plus the reached level's boost.</summary>
        public int Health
        {
            get { return m_baseHealth + BoostOf(CurrentHealthUpgradeLevel); }
        }

        /// <summary>Base damage plus the reached level's boost.</summary>
        public int Damage
        {
            get { return m_baseDamage + BoostOf(CurrentDamageUpgradeLevel); }
        }

        /// <summary>Damage after the next upgrade; the current damage at the top.</summary>
        public int NextDamageUpgradeValue
        {
            get { return NextDamageUpgrade == null ? Damage : m_baseDamage + NextDamageUpgrade.Boost; }
        }

        /// <summary>Health with the last level's boost.</summary>
        public int MaxHealthUpgradeValue
        {
            get { return m_baseHealth + BoostOf(LastValue(m_healthUpgradesCollection)); }
        }

        /// <summary>Damage with the last level's boost.</summary>
        public int MaxDamageUpgradeValue
        {
            get { return m_baseDamage + BoostOf(LastValue(m_damageUpgradesCollection)); }
        }

        /// <summary>Called with Key when an upgrade of this zombie is delivered.</summary>
        public MyDelegates.DelegateVoidSingleParam<string> UpgradeDeliveredCallback
        {
            set { m_upgradeDeliveredCallback = value; }
        }

        /// <summary>True for a zombie of the player's inventory, whose state is saved.</summary>
        bool IsPlayerZombie
        {
            get { return m_myManager != null && m_myManager.IsPlayerData; }
        }

        GameManager GameMgr
        {
            get { return GameManager.Instance; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the player's state of this zombie and of its levels and specials (an owned
        /// zombie's levels within the player's level unlock), then unlocks the zombie if the
        /// player's level already allows it, else waits for the level-up. Only for the player's
        /// zombies.
        /// </summary>
        public void Initialize()
        {
            m_isLocked = DataUtility.GetBool(m_key + m_isLockedKey, true);
            m_isPurchased = DataUtility.GetBool(m_key + m_isPurchasedKey, false);
            m_tryOutCount = DataUtility.GetInt(m_key + m_tryOutCountKey, m_tryOutCount);
            m_isToUnlockOnDefeat = DataUtility.GetBool(m_key + m_unlockOnDefeatKey, m_isToUnlockOnDefeat);
            m_zombieLevel = DataUtility.GetInt(m_key + m_zombieLevelKey, m_zombieLevel);
            m_currentHealthUpgradeKey = DataUtility.GetString(m_key + m_healthSaveKey, m_currentHealthUpgradeKey);
            m_currentDamageUpgradeKey = DataUtility.GetString(m_key + m_damageSaveKey, m_currentDamageUpgradeKey);
            m_currentBattleUseKey = DataUtility.GetString(m_key + m_battleUseSaveKey, m_currentBattleUseKey);

            foreach (KeyValuePair<string, ZombieHealthUpgrade> l_pair in m_healthUpgradesCollection)
                l_pair.Value.Initialize();
            foreach (KeyValuePair<string, ZombieDamageUpgrade> l_pair in m_damageUpgradesCollection)
                l_pair.Value.Initialize();
            foreach (KeyValuePair<string, ZombieBattleUse> l_pair in m_battleUseCollection)
                l_pair.Value.Initialize();
            for (int i = 0; i < m_specialList.Count; i++)
                m_specialList[i].LoadCurrentUpgrade();
            if (m_isPurchased)
                UnlockReachableLevels();

            if (m_isLocked && !m_isToUnlockOnDefeat)
            {
                if (m_reqWranglerLevel <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
                    IsLocked = false;
                else
                    GameMgr.MonitorSys.AddDelegate_Zombie(WranglerCallBack);
            }
        }

        /// <summary>
        /// Buys the zombie: unlocks it, marks it owned and gives its XP.
        /// </summary>
        public void PurchaseZombie()
        {
            IsLocked = false;
            IsPurchased = true;
            GameMgr.PlayerProfile.XpInfo.IncrementXP(m_xpGained);
        }

        public void SaveTryOutCount()
        {
            SaveInt(m_tryOutCountKey, m_tryOutCount);
        }

        public void SaveUnlockOnDefeatStatus()
        {
            SaveBool(m_unlockOnDefeatKey, m_isToUnlockOnDefeat);
        }

        public int GetZombieLevel()
        {
            return m_zombieLevel;
        }

        /// <summary>Sum of the reached boosts of all specials.</summary>
        public double GetCurrentValueForAllSP()
        {
            double l_total = 0;
            for (int i = 0; i < m_specialList.Count; i++)
            {
                if (m_specialList[i].CurrentUpgrade != null)
                    l_total += m_specialList[i].CurrentUpgrade.Boost;
            }
            return l_total;
        }

        /// <summary>Sum of the last levels' boosts of all specials.</summary>
        public double GetMaxValueForAllSpecials()
        {
            double l_total = 0;
            for (int i = 0; i < m_specialList.Count; i++)
            {
                if (m_specialList[i].MaxUpgrade != null)
                    l_total += m_specialList[i].MaxUpgrade.Boost;
            }
            return l_total;
        }

        #endregion

        #region MyGameObjectBase

        /// <summary>
        /// Makes the health or damage level with this LevelIdentifier the reached one, unless a
        /// later level is already reached. Nothing is saved here.
        /// </summary>
        public override void SetUpgradeFromKey(string a_levelIdentifier)
        {
            if (m_healthUpgradesCollection.ContainsKey(a_levelIdentifier))
            {
                if (IndexOf(m_healthUpgradesCollection, a_levelIdentifier) > IndexOf(m_healthUpgradesCollection, m_currentHealthUpgradeKey))
                    m_currentHealthUpgradeKey = a_levelIdentifier;
            }
            else if (m_damageUpgradesCollection.ContainsKey(a_levelIdentifier))
            {
                if (IndexOf(m_damageUpgradesCollection, a_levelIdentifier) > IndexOf(m_damageUpgradesCollection, m_currentDamageUpgradeKey))
                    m_currentDamageUpgradeKey = a_levelIdentifier;
            }
        }

        /// <summary>Saves the reached levels, the rating and the specials' levels.</summary>
        public override void SaveUpgradeStatus()
        {
            if (!IsPlayerZombie)
                return;
            DataUtility.SetString(m_key + m_healthSaveKey, m_currentHealthUpgradeKey);
            DataUtility.SetString(m_key + m_damageSaveKey, m_currentDamageUpgradeKey);
            DataUtility.SetInt(m_key + m_zombieLevelKey, m_zombieLevel);
            for (int i = 0; i < m_specialList.Count; i++)
                m_specialList[i].SaveCurrentUpgrade();
        }

        /// <summary>Tells the screen waiting for the delivery.</summary>
        public override void UpgradeTimerOver()
        {
            if (m_upgradeDeliveredCallback != null)
                m_upgradeDeliveredCallback(m_key);
        }

        public override void IncrementSelfLevel(int a_levelGained)
        {
            m_zombieLevel += a_levelGained;
        }

        /// <summary>
        /// Makes the brain-power level with this LevelKey the reached one, unless a later level is
        /// already reached.
        /// </summary>
        public override void SetBattleUseFromKey(string a_levelKey)
        {
            if (m_battleUseCollection.ContainsKey(a_levelKey)
                && IndexOf(m_battleUseCollection, a_levelKey) > IndexOf(m_battleUseCollection, m_currentBattleUseKey))
            {
                m_currentBattleUseKey = a_levelKey;
            }
        }

        public override void SaveBattleUseStatus()
        {
            if (IsPlayerZombie)
                DataUtility.SetString(m_key + m_battleUseSaveKey, m_currentBattleUseKey);
        }

        /// <summary>
        /// A brain-power level gained on a level-up fills the player's brain power.
        /// </summary>
        public override void SetBattleUseOnWranglerLevelUp()
        {
            if (IsPlayerZombie)
                GameMgr.PlayerProfile.MakeBattleUSeSlotFull();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Unlocks the zombie once the player's level reaches the requirement, and lists it among
        /// the level-up unlocks.
        /// </summary>
        void WranglerCallBack(MonitorSystem a_monitorSystem, Dictionary<string, MonitorStructure> a_container)
        {
            if (m_isLocked && !m_isToUnlockOnDefeat && m_reqWranglerLevel <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
            {
                IsLocked = false;
                a_monitorSystem.AddItemUnlockInfo(ref a_container, m_key, true, m_entityType);
            }
        }

        /// <summary>
        /// Reading IsLocked unlocks each level the player's level allows; free ones are delivered.
        /// </summary>
        void UnlockReachableLevels()
        {
            foreach (KeyValuePair<string, ZombieHealthUpgrade> l_pair in m_healthUpgradesCollection)
            {
                bool l_isLocked = l_pair.Value.IsLocked;
            }
            foreach (KeyValuePair<string, ZombieDamageUpgrade> l_pair in m_damageUpgradesCollection)
            {
                bool l_isLocked = l_pair.Value.IsLocked;
            }
        }

        void SaveBool(string a_suffix, bool a_value)
        {
            if (IsPlayerZombie)
                DataUtility.SetBool(m_key + a_suffix, a_value);
        }

        void SaveInt(string a_suffix, int a_value)
        {
            if (IsPlayerZombie)
                DataUtility.SetInt(m_key + a_suffix, a_value);
        }

        static int BoostOf(UpgradeBase a_upgrade)
        {
            return a_upgrade == null ? 0 : a_upgrade.Boost;
        }

        static T GetValue<T>(Dictionary<string, T> a_collection, string a_key) where T : class
        {
            T l_value;
            if (a_key != null && a_collection.TryGetValue(a_key, out l_value))
                return l_value;
            return null;
        }

        static string FirstKey<T>(Dictionary<string, T> a_collection)
        {
            foreach (KeyValuePair<string, T> l_pair in a_collection)
                return l_pair.Key;
            return null;
        }

        static T LastValue<T>(Dictionary<string, T> a_collection) where T : class
        {
            T l_last = null;
            foreach (KeyValuePair<string, T> l_pair in a_collection)
                l_last = l_pair.Value;
            return l_last;
        }

        static T NextValue<T>(Dictionary<string, T> a_collection, string a_key) where T : class
        {
            bool l_found = a_key == null;
            foreach (KeyValuePair<string, T> l_pair in a_collection)
            {
                if (l_found)
                    return l_pair.Value;
                l_found = l_pair.Key == a_key;
            }
            return null;
        }

        static int IndexOf<T>(Dictionary<string, T> a_collection, string a_key)
        {
            int l_index = 0;
            foreach (KeyValuePair<string, T> l_pair in a_collection)
            {
                if (l_pair.Key == a_key)
                    return l_index;
                l_index++;
            }
            return -1;
        }

        #endregion
    
        #region In fight
        List<BaseCharacterPassive> m_activePassiveLists;

        /// <summary>The passives working for this zombie in the fight under way.</summary>
        public List<BaseCharacterPassive> ActivePassiveLists
        {
            get { return m_activePassiveLists; }
        }

        /// <summary>The zombie's passives start working against a_owner's opponent.</summary>
        public void InitializePassives(CharacterController a_owner)
        {
            m_activePassiveLists = new List<BaseCharacterPassive>();
            if (m_passiveList == null)
                return;
            foreach (BaseCharacterPassive l_passive in m_passiveList)
            {
                BaseCharacterPassive l_active = new BaseCharacterPassive(l_passive.Key, l_passive.PassiveType, l_passive.Value);
                l_active.Activate(a_owner);
                m_activePassiveLists.Add(l_active);
            }
        }
        #endregion
}
}
