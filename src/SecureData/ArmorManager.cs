namespace SecureData
{
    using System.Collections.Generic;

    /// <summary>
    /// Manages all armours: loads each armour named in the armour meta list from XMLData/Armors/
    /// the same way WeaponManager loads weapons.
    /// </summary>
    public class ArmorManager
    {
        #region Private Members
        private Dictionary<string, EquipmentBase> m_armorCollection;
        #endregion

        #region property
        /// <summary>Every armour by meta-list name.</summary>
        public Dictionary<string, EquipmentBase> ArmorCollection
        {
            get { return m_armorCollection; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Builds every armour from its data asset; saved state is loaded later by InitializeAllArmors.
        /// </summary>
        public void Initialize()
        {
            m_armorCollection = new Dictionary<string, EquipmentBase>();
            List<string> l_armorList = GameManager.Instance.MyMetaInfoManager.GetFileNameList(eMetaInfo.ARMOR);

            for (int i = 0; i < l_armorList.Count; i++)
            {
                EquipmentSO l_so = AssetBundles.LoadResource("XMLData/Armors/" + l_armorList[i]) as EquipmentSO;
                WeaponInfoReader l_reader = new WeaponInfoReader(l_so);
                m_armorCollection.Add(l_armorList[i], l_reader.GetWeaponForKey(l_armorList[i]));
            }
        }

        /// <summary>
        /// Loads the saved state of every armour and its upgrades and battle uses.
        /// </summary>
        public void InitializeAllArmors()
        {
            foreach (KeyValuePair<string, EquipmentBase> l_pair in m_armorCollection)
            {
                ((Equipment)l_pair.Value).Initialize();
            }
        }

        /// <summary>
        /// The armour whose Key matches, or null.
        /// </summary>
        public Equipment GetArmorFromKey(string a_key)
        {
            foreach (KeyValuePair<string, EquipmentBase> l_pair in m_armorCollection)
            {
                Equipment l_armor = (Equipment)l_pair.Value;
                if (l_armor.Key == a_key)
                {
                    return l_armor;
                }
            }
            return null;
        }

        /// <summary>
        /// True when the player owns an armour made for this zombie.
        /// </summary>
        public bool IsArmorPurchasedForZombie(string a_zombieKey)
        {
            foreach (KeyValuePair<string, EquipmentBase> l_pair in m_armorCollection)
            {
                Equipment l_armor = (Equipment)l_pair.Value;
                if (l_armor.ZombieKey == a_zombieKey && l_armor.IsPurchased)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
