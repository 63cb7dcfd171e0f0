using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// The player's own zombies, weapons, armours and boosts, with their saved state.
    /// </summary>
    public class Inventory : DataWareHouse
    {
        #region Properties

        /// <summary>Weapons on offer that the player does not own.</summary>
        public int WeaponDiscountCount
        {
            get { return CountOffers(WeaponMgr.WeaponCollection); }
        }

        /// <summary>Armours on offer that the player does not own.</summary>
        public int ArmorDiscountCount
        {
            get { return CountOffers(ArmorMgr.ArmorCollection); }
        }

        /// <summary>Unlocked zombies on offer that the player does not own.</summary>
        public int ZombieDiscountCount
        {
            get
            {
                int l_count = 0;
                foreach (KeyValuePair<string, Zombie> l_pair in ZombieMgr.ZombieCollection)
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
            InitializeDataPopulation();
            ZombieMgr.InitializeAllZombies();
            WeaponMgr.InitializeAllWeapons();
            ArmorMgr.InitializeAllArmors();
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
