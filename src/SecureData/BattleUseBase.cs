/*
 * Models one battle-use level of a parent game object: its pricing, delivery timer and refill
 * data, plus locked, purchased and delivered flags kept in memory and persisted through a new
 * BattleUseDataManager on each save or load. Initialize must run after LevelKey is set. It loads
 * the saved flags, registers a delivery timer for a purchased but undelivered level, subscribes to
 * the monitor system while locked, and then applies pricing-tool values. A level unlocks once the
 * player's wrangler level reaches WranglerLevelReq, and a free level is then purchased and
 * delivered at once. Delivery raises the parent's level by LevelGained and makes this the parent's
 * current battle use.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureDataConstants;
using CodeStage.AntiCheat.ObscuredTypes;
//////////////////////////////////////////////////////////////////////////
//// <filename>
////      BattleUseBase.cs
//// </filename>
////
//// <description>
////      Base class for battle use.
//// </description>
//////////////////////////////////////////////////////////////////////////
namespace SecureData
{
    [System.Serializable]
    public abstract class BattleUseBase
    {
        #region Variables

        /// <summary>
        /// Identifier of this level; it prefixes both the persistence keys and the delivery timer
        /// name.
        /// </summary>
        string m_levelKey;
        int m_levelIndex;
        int m_battleUseSlot;
        CurrencyHolder m_cost;
        int m_deliveryTimer;    // DeliveryTimer is in SECONDS
        CurrencyHolder m_deliveryTimerCost;
        int m_refilTimer;  // refil timer is in SECONDS
        CurrencyHolder m_refilTimerCost;
        int m_wranglerLevelReq;
        int m_xp;
        int m_levelGained;

        MyGameObjectBase m_parentRef;
        /// <summary>
        /// Starts locked; Initialize replaces it with the saved value, which itself defaults to
        /// locked.
        /// </summary>
        bool m_isLocked = true;
        bool m_isPurchased;
        bool m_isDelivered;

        /// <summary>
        /// Suffix appended to LevelKey to name the delivery timer, e.g. "lvl" becomes
        /// "lvl_deliveryTimer". Registration and the remaining-time query must build the same name.
        /// </summary>
        string m_deliveryTimerKey = "_deliveryTimer";

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the three CurrencyHolder objects up front, so WeaponInfoReader can Copy into
        /// them and the pricing tool can overwrite their coin fields.
        /// </summary>
        public BattleUseBase(MyGameObjectBase a_armorReff)
        {
            m_parentRef = a_armorReff;
            
            m_cost = new CurrencyHolder(-10, -10);
            m_deliveryTimerCost = new CurrencyHolder(-10, -10);
            m_refilTimerCost = new CurrencyHolder(-10, -10);
        }


        #endregion

        #region Properties

        public string LevelKey
        {
            get { return m_levelKey; }
            set { m_levelKey = value; }
        }
        public int LevelIndex
        {
            get { return m_levelIndex; }
            set { m_levelIndex = value; }
        }
        public int BattleUseSlot
        {
            get { return m_battleUseSlot; }
            set { m_battleUseSlot = value; }
        }
        public CurrencyHolder Cost
        {
            get { return m_cost; }
            set { m_cost = value; }
        }
        public int DeliveryTimer
        {
            get { return m_deliveryTimer; }
            set { m_deliveryTimer = value; }
        }
        public CurrencyHolder DeliveryTimerCost
        {
            get { return m_deliveryTimerCost; }
            set { m_deliveryTimerCost = value; }
        }
        /// <summary>
        /// Asks the timer manager on every read; nothing is cached.
        /// </summary>
        public float DeliveryTimeRemaining
        {
            get {return GetDeliveryTimerRemaining(); }
        }
        public int RefilTimer
        {
            get { return m_refilTimer; }
            set { m_refilTimer = value; }
        }
        public CurrencyHolder RefilTimerCost
        {
            get { return m_refilTimerCost; }
            set { m_refilTimerCost = value; }
        }
        public int WranglerLevelReq
        {
            get { return m_wranglerLevelReq; }
            set { m_wranglerLevelReq = value; }
        }
        public int Xp
        {
            get { return m_xp; }
            set { m_xp = value; }
        }
        /// <summary>
        /// Reading has side effects: a locked level whose wrangler requirement is met is unlocked
        /// by the getter. Setting saves the flag and runs the free-cost unlock path.
        /// </summary>
        public bool IsLocked
        {
            get { return GetLockStatus(); }
            set { SetLockStatus(value); }
        }
        /// <summary>
        /// Setting goes through the private SetPurchaseStatus, so it is ignored while locked and
        /// otherwise delivers immediately.
        /// </summary>
        public bool IsPurchased
        {
            get { return m_isPurchased; }
            set { SetPurchaseStatus(value); }
        }
        /// <summary>
        /// Read-only; it changes only through SetAsDelivered or through the saved value loaded in
        /// Initialize.
        /// </summary>
        public bool IsDelivered
        {
            get { return m_isDelivered; }
        }
        public int LevelGained
        {
            get { return m_levelGained; }
            set { m_levelGained = value; }
        }

        #endregion

        #region Convenient Getters

        GameManager GameMgr
        {
            get { return GameManager.Instance; }
        }

        #endregion


        #region Timer_CallBack

        /// <summary>
        /// Invoked by the timer manager when the timer registered in RegisterDeliveryTimer runs
        /// out.
        /// </summary>
        void DeliveryTimerCallBack()
        {
            SetAsDelivered();
        }

        #endregion

        #region Destructor

        ~BattleUseBase()
        {
            m_cost = null;
            m_deliveryTimerCost = null;
            m_refilTimerCost = null;
        }

        #endregion


        #region Public_methods

        /// <summary>
        /// Order matters: the flags are loaded before ManageTimers and ManageMonitorRegisteration,
        /// which both decide from them. Pricing values are applied last, after any timer has
        /// already been registered.
        /// </summary>
        public void Initialize()
        {
            SetLockStatusFromSaveData();
            SetPurchaseStatusFromSaveData();
            SetDeliveryStatusFromSaveData();

            ManageTimers();
            ManageMonitorRegisteration();

            SetValueFromPricingToolTool();
        }
        #endregion
        #region Lock_Management
        /// <summary>
        /// Once unlocked, the flag is never re-locked here. Example: a requirement of 5 with
        /// wrangler level 7 gives 5 &lt;= 7, so the level unlocks and ManageUnlock runs; level 4
        /// keeps it locked. This method does not save the lock flag.
        /// </summary>
        bool GetLockStatus()
        {
            if (!m_isLocked) // unlocked already
                return m_isLocked;

            bool flag = m_wranglerLevelReq <= (int)GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel ? true : false;
            if (flag)
            {
                m_isLocked = false;
                ManageUnlock();
            }
            return m_isLocked;
        }
        /// <summary>
        /// Uses a throwaway manager so the key reflects the current LevelKey. The manager reads
        /// IsLocked, which goes back through GetLockStatus.
        /// </summary>
        void SaveLockStatus()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            manager.SaveLockStatus();
        }
        void SetLockStatusFromSaveData()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            m_isLocked = manager.GetLockStatus();
        }
        /// <summary>
        /// ManageUnlock runs for either value; it acts only when the cost is free.
        /// </summary>
        void SetLockStatus(bool a_value)
        {
            m_isLocked = a_value;
            SaveLockStatus();
            ManageUnlock();
        }
        /// <summary>
        /// SetAsDelivered sets m_isDelivered first, so the ManageTimers call that follows registers
        /// nothing, because RegisterDeliveryTimer requires an undelivered level.
        /// </summary>
        void ManageUnlock()
        {
            if (m_cost.GetFreeStatus())
            {
                m_isPurchased = true;
                SetAsDelivered();
                ManageTimers();

                m_parentRef.SetBattleUseOnWranglerLevelUp();

                SavePurchaseStatus();
            }
        }
        #endregion
        #region Purchase_Management
        /// <summary>
        /// Refuses any change while locked. For an unlocked level it delivers whatever value is
        /// passed, then saves the purchase flag.
        /// </summary>
        void SetPurchaseStatus(bool a_status)
        {
            if (m_isLocked)
                return;

            // isLocked is false has been filtered to reach this block. so unlocked happened .check the above method
            m_isPurchased = a_status;
            SetAsDelivered();

            SavePurchaseStatus();
        }
        /// <summary>
        /// Skips the lock check. With a_reqTimer set, status true and DeliveryTimer 600 register a
        /// 600-second timer whose callback delivers the level; with DeliveryTimer 0 nothing is
        /// registered and the level stays undelivered. Without a_reqTimer the level is delivered at
        /// once.
        /// </summary>
        public void SetPurchaseStatus(bool a_status, bool a_reqTimer)
        {
            m_isPurchased = a_status;
            if (a_reqTimer)
            {
                if (m_deliveryTimer > 0)
                {
                    RegisterDeliveryTimer();
                }
            }
            else
            {
                SetAsDelivered();
            }

            SavePurchaseStatus();
        }
        /// <summary>
        /// Marks the level purchased without delivering it or starting a timer.
        /// </summary>
        public void SetAsPurchased()
        {
            m_isPurchased = true;
            SavePurchaseStatus();
        }
        void SavePurchaseStatus()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            manager.SavePurchaseStatus();
        }
        void SetPurchaseStatusFromSaveData()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            m_isPurchased = manager.GetPurchaseStatus();
        }
        #endregion
        #region Delivery_Management
        void SaveDeliveryStatus()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            manager.SaveDeliveryStatus();
        }
        void SetDeliveryStatusFromSaveData()
        {
            BattleUseDataManager manager = new BattleUseDataManager(this);
            m_isDelivered = manager.GetDeliveryStatus();
        }
        /// <summary>
        /// Shared delivery step used by the timer callback, the unlock path and both purchase
        /// setters. It raises the parent's level, records this level as the parent's current battle
        /// use, then saves the delivery flag.
        /// </summary>
        void SetAsDelivered()
        {
            m_isDelivered = true;
            m_parentRef.IncrementSelfLevel(m_levelGained);
            SetSelfAsCurrentUpgrade();
            SaveDeliveryStatus();
        }
        void SetSelfAsCurrentUpgrade() // must be called only when upgrade is Delivered. and must be done for every level
        {
            m_parentRef.SetBattleUseFromKey(m_levelKey);
            m_parentRef.SaveBattleUseStatus();
        }
        #endregion
        #region Misc_Methods
        void ManageTimers()
        {
            RegisterDeliveryTimer();
        }
        /// <summary>
        /// Registers only for a purchased, undelivered level with a positive timer; the timer
        /// counts seconds under LevelKey plus the suffix.
        /// </summary>
        void RegisterDeliveryTimer()
        {
            if (m_isPurchased && !m_isDelivered && m_deliveryTimer > 0.0f)
            {
                GameMgr.TimerMgr.RegisterTimeEvent(LevelKey + m_deliveryTimerKey, DeliveryTimerCallBack, TimerManager.eUnitType.SECONDS, m_deliveryTimer);
            }
        }
        public float GetDeliveryTimerRemaining()
        {
            return (float)GameMgr.TimerMgr.GetTimeRemainingInSeconds(LevelKey + m_deliveryTimerKey);
        }
        void IncrementXP()
        {
            GameManager.Instance.PlayerProfile.XpInfo.IncrementXP((ObscuredInt)m_xp);
        }
        /// <summary>
        /// Subscribes WranglerCallBack only while locked, and only for zombie, armor or weapon
        /// parents. Other entity types are never subscribed and unlock only through the IsLocked
        /// getter.
        /// </summary>
        void ManageMonitorRegisteration()
        {
            if (m_isLocked)
            {
                if (m_parentRef.EntityType == eEntityType.TYPE_ZOMBIE)
                    GameManager.Instance.MonitorSys.AddDelegate_Zombie(WranglerCallBack);
                if(m_parentRef.EntityType == eEntityType.TYPE_ARMOR)
                    GameManager.Instance.MonitorSys.AddDelegate_Armor(WranglerCallBack);
                if (m_parentRef.EntityType == eEntityType.TYPE_WEAPON)
                    GameManager.Instance.MonitorSys.AddDelegate_Weapon(WranglerCallBack);
            }
        }
        /// <summary>
        /// Once the parent is purchased and the wrangler level meets the requirement, this reports
        /// the unlock into the caller's container, runs the unlock path, saves both flags and
        /// unsubscribes from the matching delegate. The m_isLocked check makes any later call a
        /// no-op.
        /// </summary>
        void WranglerCallBack(MonitorSystem a_monitoreSystem, Dictionary<string, MonitorStructure> a_container)
        {
            if (m_isLocked)
            {
                if (GetParentPurchaseStatus()) // make sure tha the parent is purchased
                {
                    if (GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel >= m_wranglerLevelReq)
                    {
                        a_monitoreSystem.AddUpgradeUnlockInfo(ref a_container, m_parentRef.Key, true, m_parentRef.EntityType);
                        m_isLocked = false;
                        ManageUnlock();
                        SaveLockStatus();
                        SavePurchaseStatus();

                        if (m_parentRef.EntityType == eEntityType.TYPE_ZOMBIE)
                            GameManager.Instance.MonitorSys.RemoveDelegate_Zombie(WranglerCallBack);
                        if (m_parentRef.EntityType == eEntityType.TYPE_ARMOR)
                            GameManager.Instance.MonitorSys.RemoveDelegate_Armor(WranglerCallBack);
                        if (m_parentRef.EntityType == eEntityType.TYPE_WEAPON)
                            GameManager.Instance.MonitorSys.RemoveDelegate_Weapon(WranglerCallBack);
                    }
                }
            }
        }
        /// <summary>
        /// Parents that are not a zombie, armor or weapon count as purchased, so for them only the
        /// level requirement gates the unlock.
        /// </summary>
        bool GetParentPurchaseStatus()
        {
            if (m_parentRef.EntityType == eEntityType.TYPE_ZOMBIE)
                return ((Zombie)m_parentRef).IsPurchased;
            if (m_parentRef.EntityType == eEntityType.TYPE_ARMOR || m_parentRef.EntityType == eEntityType.TYPE_WEAPON)
                return ((Equipment)m_parentRef).IsPurchased;
            else
                return true;
        }
        /// <summary>
        /// Looks the item up by LevelKey; with no item, the earlier values stay. Price1 and Price2
        /// set the purchase cost, and Price3 and Price4 set the refill cost. Extra_1 sets the
        /// refill timer unless it reads "NULL" in any letter case: "300" gives 300 seconds, while
        /// "null" is skipped.
        /// </summary>
        void SetValueFromPricingToolTool()
        {
            RGPlugins.PricingTool.Item item = GameManager.Instance.PricingItemCollection.GetItem(m_levelKey);
            if (item != null)
            {
                m_cost.SilverCoins = (int)item.Price1;
                m_cost.GoldCoins = (int)item.Price2;

                m_refilTimerCost.SilverCoins = (int)item.Price3;
                m_refilTimerCost.GoldCoins = (int)item.Price4;

                if(item.Extra_1.ToUpper() !="NULL")
                    m_refilTimer = Utility.ParseStrToInt(item.Extra_1);
            }
        }
        #endregion
    }
}
