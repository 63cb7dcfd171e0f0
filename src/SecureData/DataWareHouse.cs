namespace SecureData
{
    /// <summary>
    /// The game's static data: every zombie, weapon, armour and boost as defined, without the
    /// player's state. Opponents are built from these.
    /// </summary>
    public class DataWareHouse
    {
        #region Variables
        ZombieManager m_zombieMgr;
        WeaponManager m_weaponMgr;
        ArmorManager m_armorMgr;
        BoostManager m_boostMgr;
        #endregion

        #region Constructors
        public DataWareHouse()
        {
            m_zombieMgr = new ZombieManager();
            m_weaponMgr = new WeaponManager();
            m_armorMgr = new ArmorManager();
            m_boostMgr = new BoostManager();
        }
        #endregion

        #region Properties
        /// <summary>Every zombie as defined.</summary>
        public ZombieManager ZombieMgr
        {
            get { return m_zombieMgr; }
        }

        /// <summary>Every weapon as defined.</summary>
        public WeaponManager WeaponMgr
        {
            get { return m_weaponMgr; }
        }

        /// <summary>Every armour as defined.</summary>
        public ArmorManager ArmorMgr
        {
            get { return m_armorMgr; }
        }

        /// <summary>Every boost; its current boosts are the opponent's.</summary>
        public BoostManager BoostMgr
        {
            get { return m_boostMgr; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Reads every zombie, weapon, armour and boost from the game data. Needs
        /// MetaInfoManager.Init first.
        /// </summary>
        public void InitializeDataPopulation()
        {
            m_zombieMgr.Initialize();
            m_weaponMgr.Initialize();
            m_armorMgr.Initialize();
            m_boostMgr.Initialize();
        }
        #endregion
    }
}
