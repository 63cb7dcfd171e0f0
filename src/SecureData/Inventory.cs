using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// The player's own zombies, weapons, armours and boosts, with their saved state.
    /// </summary>
    public class Inventory
    {
        #region Variables
        ZombieManager m_zombieMgr;
        WeaponManager m_weaponMgr;
        ArmorManager m_armorMgr;
        BoostManager m_boostMgr;
        #endregion

        #region Constructors
        public Inventory()
        {
            m_zombieMgr = new ZombieManager();
            m_weaponMgr = new WeaponManager();
            m_armorMgr = new ArmorManager();
            m_boostMgr = new BoostManager();
        }
        #endregion

        #region Properties
        /// <summary>The player's zombies.</summary>
        public ZombieManager ZombieMgr
        {
            get { return m_zombieMgr; }
        }

        /// <summary>The player's weapons.</summary>
        public WeaponManager WeaponMgr
        {
            get { return m_weaponMgr; }
        }

        /// <summary>The player's armours.</summary>
        public ArmorManager ArmorMgr
        {
            get { return m_armorMgr; }
        }

        /// <summary>The player's boosts.</summary>
        public BoostManager BoostMgr
        {
            get { return m_boostMgr; }
        }

        /// <summary>Weapons on offer that the player does not own.</summary>
        public int WeaponDiscountCount
        {
            get { return CountOffers(m_weaponMgr.WeaponCollection); }
        }

        /// <summary>Armours on offer that the player does not own.</summary>
        public int ArmorDiscountCount
        {
            get { return CountOffers(m_armorMgr.ArmorCollection); }
        }

        /// <summary>Unlocked zombies on offer that the player does not own.</summary>
        public int ZombieDiscountCount
        {
            get
            {
                int l_count = 0;
                foreach (KeyValuePair<string, Zombie> l_pair in m_zombieMgr.ZombieCollection)
                {
                    Zombie l_zombie = l_pair.Value;
                    if (!l_zombie.IsPurchased && !l_zombie.IsLocked && l_zombie.OfferPercent > 0)
                        l_count++;
                }
                return l_count;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Builds every item from the game data and loads the player's state of each.
        /// </summary>
        public void Initialize()
        {
            m_zombieMgr.Initialize();
            m_zombieMgr.InitializeAllZombies();
            m_weaponMgr.Initialize();
            m_weaponMgr.InitializeAllWeapons();
            m_armorMgr.Initialize();
            m_armorMgr.InitializeAllArmors();
            m_boostMgr.Initialize();
        }
        #endregion

        #region Private methods
        int CountOffers(Dictionary<string, EquipmentBase> a_collection)
        {
            int l_count = 0;
            foreach (KeyValuePair<string, EquipmentBase> l_pair in a_collection)
            {
                Equipment l_equipment = (Equipment)l_pair.Value;
                if (!l_equipment.IsPurchased && l_equipment.OfferPercent > 0)
                    l_count++;
            }
            return l_count;
        }
        #endregion
    }
}
