/*
 * Loads in-app store pack definitions from a text resource into a dictionary keyed by pack ID,
 * answers lookups by string key, and grants a purchased pack's contents to the player's profile.
 * Initialize must run before the lookup and purchase methods, because it fetches the warehouse and
 * fills the pack container through the reader; until then the container is null. A purchase first
 * checks a persisted limited-time deal flag and, when the product matches, clears the flag,
 * removes its timer, fires the one-time-deal delegate and rebuilds the store's pack section before
 * granting items. An image holder dictionary is created lazily by its property and torn down by
 * DistroyPackImages.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// Parsed by name from the second field of each pack line; on purchase, NonConsumable packs get
    /// a persisted flag under their pack key.
    /// </summary>
    public enum IAPStorePackType
    {
        Consumable,
        NonConsumable,
        None
    }

    [System.Serializable]
    public class IAPStorePackManager
    {
        //whenever a one time deal is purchased we make this call //
        public MyDelegates.DelegateVoid m_oneTimeDealPurchased;
        DataWareHouse m_warehouse;
        /// <summary>
        /// Filled by LoadDefaultData, so it is null until Initialize runs, and it stays null when
        /// the data file is blank because the reader returns null then.
        /// </summary>
        Dictionary<IAPStorePackID, IAPStorePackDefination> m_IAPStorePackContainer;
        /// <summary>
        /// Becomes null after DistroyPackImages; the property below rebuilds it empty on next
        /// access.
        /// </summary>
        Dictionary<string, IAPStorePackImageHolder> m_IAPStorePackImageContainer;

        public IAPStorePackManager()
        {

        }
        public Dictionary<IAPStorePackID, IAPStorePackDefination> IAPStorePackContainer
        {
            get
            {
                return m_IAPStorePackContainer;
            }
        }
        public Dictionary<string, IAPStorePackImageHolder> IAPStorePackImageContainer
        {
            get
            {
                // Recreates the dictionary after DistroyPackImages has nulled it, so callers of
                // the property always get a usable instance.
                if (m_IAPStorePackImageContainer == null)
                {
                    m_IAPStorePackImageContainer = new Dictionary<string, IAPStorePackImageHolder>();
                }
                return m_IAPStorePackImageContainer;
            }
        }
        ~IAPStorePackManager()
        {

        }

        void LoadDefaultData()
        {
            // The reader is given a path, a file name, the txt extension and a parser type; its
            // base class supplies the FileData text that GetAllIAPStorePacks parses.
            IAPStorePaclInfoReader l_packReader = new IAPStorePaclInfoReader("IAPStorePacks/",
                                                                            "IAPStorePacksData",
                                                                            eFileExtension.txt,
                                                                            eParserType.GAME_VAR_DATA, true);
            m_IAPStorePackContainer = l_packReader.GetAllIAPStorePacks();
            // Replaces any existing image dictionary with a new empty one each time data is
            // loaded.
            m_IAPStorePackImageContainer = new Dictionary<string, IAPStorePackImageHolder>();
        }

        /// <summary>
        /// Calling this again reloads every pack definition and empties the image dictionary.
        /// </summary>
        public void Initialize()
        {
            m_warehouse = GameManager.Instance.WareHouse;
            LoadDefaultData();
        }

        public IAPStorePackID GetPackID(string key)
        {
            IAPStorePackID l_enum = IAPStorePackID.None;

            // Enum.Parse throws for a key naming no IAPStorePackID member, so the None default is
            // overwritten or an exception escapes; matching is case-sensitive.
            l_enum = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), key);

            return l_enum;
        }

        public IAPStorePackDefination GetPackData(string key)
        {
            IAPStorePackID l_enum = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), key);
            IAPStorePackDefination l_pack = null;
            // The dictionary indexer throws KeyNotFoundException when the parsed ID had no line in
            // the data file.
            l_pack = m_IAPStorePackContainer[l_enum];
            return l_pack;
        }

        public bool isPackNonConsumable(string key)
        {
            IAPStorePackID l_enum = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), key);
            IAPStorePackDefination l_pack = null;
            l_pack = m_IAPStorePackContainer[l_enum];
            if (l_pack != null)
            {
                return l_pack.isPackNonConsumable();
            }

            return false;
        }

        public bool isPackValid(UFZStroeProduct product)
        {
            // A product whose productID equals the stored limited-time deal name is rejected while
            // the deal flag is on; the pack lookup below uses m_contentMappingKey instead of
            // productID.
            if (DataSaveUtility.Instance.GetBool("LimitedTimeDealisOn", false) && product.productID.Equals(DataSaveUtility.Instance.GetString("LimitedTimeDealPackName")))
            {
                Debug.LogError(" no a valid pack  productID  : " + product.productID);
                return false;
            }
            IAPStorePackID l_enum = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), product.m_contentMappingKey);
            IAPStorePackDefination l_pack = null;

            l_pack = m_IAPStorePackContainer[l_enum];
            if (l_pack != null)
            {
                return l_pack.isValidItemToAddToStore();
            }

            return false;
        }

        public void PurchaseIAPStorePack(UFZStroeProduct product)
        {
            // Becomes true only when the limited-time branch actually fires the delegate; it is
            // passed to the analytics event for every item.
            bool l_isSpecialPurchase = false;
            #region LIMITED_TIME_DEAL
            if (DataSaveUtility.Instance.GetBool("LimitedTimeDealisOn", false) == true)
            {

                Debug.Log(" limited pack " + DataSaveUtility.Instance.GetString("LimitedTimeDealPackName") + "  productID  : " + product.productID);
                if (product.productID.Equals(DataSaveUtility.Instance.GetString("LimitedTimeDealPackName")))
                {
                    // Clearing the flag before anything else means a later purchase of the same
                    // product skips this branch.
                    DataSaveUtility.Instance.SetBool("LimitedTimeDealisOn", false);
                    // The timer key is the deal name, an underscore and the stored deal number,
                    // for example name DealA and number 3 give DealA_3.
                    string l_timerKey = DataSaveUtility.Instance.GetString("LimitedTimeDealPackName") + "_" + DataSaveUtility.Instance.GetInt("LimitedTimeDealPackNumber");
                    GameManager.Instance.TimerMgr.RemoveTimerForKey(l_timerKey);
                    // With no subscriber the flag and timer are still cleared, but the store
                    // section is not rebuilt, no one-time-deal analytics are sent and the purchase
                    // is not marked special.
                    if (m_oneTimeDealPurchased != null)
                    {
                        m_oneTimeDealPurchased();
                        GameManager.Instance.GetIAPStore.recreatePackSection();
                        l_isSpecialPurchase = true;

                        var l_productCurrency = product.m_ProductPurchaseCostType;
                        // Reports the gold price when the cost type is gold coins and the silver
                        // price for any other type, cast to int.
                        AnalyticsEventHandler.OneTimeDeal(product.productID, l_productCurrency, (int)(l_productCurrency == eCurrencyType.CURRENCY_GOLD_COINS ? product.goldPrice : product.silverPrice));
                    }
                }
            }
            #endregion
            string l_PackID = product.m_contentMappingKey;
            IAPStorePackID l_enum = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), l_PackID);
            IAPStorePackDefination l_pack = null;

            l_pack = m_IAPStorePackContainer[l_enum];
            if (l_pack != null)
            {
                // Both branches leave the pack's persisted flag true, whether the key existed
                // before or not.
                if (l_pack.StorePackType == IAPStorePackType.NonConsumable)
                {
                    if (DataSaveUtility.Instance.HasKey(l_PackID))
                    {
                        bool l_hasPackBeenPurchasedBefore = DataSaveUtility.Instance.GetBool(l_PackID, false);
                        if (l_hasPackBeenPurchasedBefore == false)
                        {
                            DataSaveUtility.Instance.SetBool(l_PackID, true);
                        }
                    }
                    else
                    {
                        DataSaveUtility.Instance.SetBool(l_PackID, true);
                    }
                    // A non-consumable sold with an offer percentage above zero lowers the store's
                    // count of packs on offer by one.
                    if (product.m_offerPer > 0)
                    {
                        GameManager.Instance.GetIAPStore.m_NoOFPacksOnOffer -= 1;
                    }
                }

                PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
                // Items are granted in file order; an exception from one item stops the rest of
                // the pack from being granted.
                for (int i = 0; i < l_pack.PackItemList.Count; i++)
                {
                    ItemBase l_item = l_pack.PackItemList[i];
                    AnalyticsEventHandler.InAppStorePacks(product, l_item, l_isSpecialPurchase);
                    Utility.PrintDebugMsg("UZF Debug : ItemCatagary " + l_item.ItemCatagary + "  ItemKey : " + l_item.ItemKey + " ItemQuantity   " + l_item.ItemQuantity);
                    switch (l_item.ItemCatagary)
                    {
                        case IAPStorePackItemCatagery.CURRENCY:
                            {
                                // ItemKey must name an eCurrencyType member, otherwise Enum.Parse
                                // throws.
                                GameManager.Instance.PlayerProfile.Currency.AddCurrency((eCurrencyType)Enum.Parse(typeof(eCurrencyType), l_item.ItemKey), l_item.ItemQuantity);
                                break;
                            }
                        case IAPStorePackItemCatagery.ZOMBIE:
                            {
                                // An unknown zombie key is skipped; a found zombie is unlocked and
                                // its health, damage and three special moves are set from keys
                                // built as ItemKey plus fixed level-5 suffixes, so SpecialList
                                // needs at least three entries.
                                Zombie l_zombieCopy = (Zombie)l_profile.Inventory.ZombieMgr.GetZombieByKey(l_item.ItemKey);
                                if (l_zombieCopy != null)
                                {
                                    l_zombieCopy.IsLocked = false;
                                    l_zombieCopy.IsPurchased = true;
                                    l_zombieCopy.SetUpgradeFromKey(l_item.ItemKey + "_HealthUpgrade_level_5");
                                    l_zombieCopy.SetUpgradeFromKey(l_item.ItemKey + "_DamageUpgrade_level_5");
                                    l_zombieCopy.SpecialList[0].SetUpgradeFromKey(l_item.ItemKey + "_Special_moves_sp_1level_5");
                                    l_zombieCopy.SpecialList[1].SetUpgradeFromKey(l_item.ItemKey + "_Special_moves_sp_2level_5");
                                    l_zombieCopy.SpecialList[2].SetUpgradeFromKey(l_item.ItemKey + "_Special_moves_sp_3level_5");
                                }

                                break;
                            }
                        case IAPStorePackItemCatagery.ZOMBIE_ARMOR:
                            {
                                Equipment l_armor = l_profile.Inventory.ArmorMgr.GetArmorFromKey(l_item.ItemKey);
                                if (l_armor != null)
                                {
                                    GameManager.Instance.SkipArmorFtue();
                                    l_armor.IsLocked = false;
                                    l_armor.IsPurchased = true;
                                    l_armor.SetUpgradeFromKey(l_item.ItemKey + "_upgrade_level_0");
                                    // The armor is equipped on the zombie config named by the
                                    // armor's ZombieKey and saved immediately, so the purchase
                                    // also changes the current loadout.
                                    var l_zombieArmor = GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(l_armor.ZombieKey);
                                    l_zombieArmor.SetEquippedArmorFromKey(l_armor.Key);
                                    l_zombieArmor.SaveEquippedArmor();
                                }
                                break;
                            }
                        case IAPStorePackItemCatagery.ZOMBIE_WEAPON:
                            {
                                Equipment l_weapon = l_profile.Inventory.WeaponMgr.GetWeaponFromKey(l_item.ItemKey);
                                if (l_weapon != null)
                                {
                                    GameManager.Instance.SkipWeaponFtue();
                                    l_weapon.IsLocked = false;
                                    l_weapon.IsPurchased = true;
                                }
                                break;
                            }
                        case IAPStorePackItemCatagery.BOOST:
                            {
                                // The item quantity goes to PurchaseThisBoost, and the boost FTUE
                                // is skipped after the purchase.
                                GameManager.Instance.PlayerProfile.Inventory.BoostMgr.GetBoostByStringID(l_item.ItemKey).PurchaseThisBoost(l_item.ItemQuantity);
                                GameManager.Instance.SkipBoostFTUE();
                                break;
                            }
                        // ENERGY_FILL and ENERGY_SLOTS items grant
                        // nothing here.
                        default:
                            {
                                break;
                            }
                    }
                }
            }

        
        }

        public void DistroyPackImages()
        {
            // Each holder's image is destroyed before the dictionary is cleared and nulled; the
            // property recreates it later.
            if (m_IAPStorePackImageContainer != null)
            {
                foreach (KeyValuePair<string, IAPStorePackImageHolder> l_pair in m_IAPStorePackImageContainer)
                {
                    l_pair.Value.DistroyImage();
                }
                m_IAPStorePackImageContainer.Clear();
                m_IAPStorePackImageContainer = null;
            }
        }
    };
}
