/*
 * Models one upgrade level of an Equipment or Zombie parent. It follows the lock, purchase and
 * delivery cycle of BattleUseBase but persists through UpgradeDataManager, keyed by
 * LevelIdentifier. Initialize loads the saved flags, registers any pending delivery timer, and
 * subscribes to the monitor system only when ShouldRegisterUnlock is set. It then applies
 * pricing-tool values, which here also supply the wrangler requirement and delivery time. A gold
 * purchase delivers at once, while other currencies wait on a positive delivery timer. Delivery
 * awards Xp, raises the parent's level by LevelGain and makes this the parent's current upgrade.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SecureDataConstants;
using CodeStage.AntiCheat.ObscuredTypes;

using QuickStats;
//////////////////////////////////////////////////////////////////////////
//// <filename>
////      UpgradeBase.cs
//// </filename>
////
//// <description>
////      Base class to Upgrade. Used for weapon and zombie upgrades.
//// </description>
//////////////////////////////////////////////////////////////////////////
namespace SecureData
{
    /// <summary>
    /// Current set of details associated with each weapon's upgrade
    /// </summary>
    public abstract class UpgradeBase
    {
        #region Variables

        string m_levelIdentifier;
        int m_levelIndex;

        int m_boost;

        CurrencyHolder m_cost;

        int m_deliveryTimer;    // DeliveryTimer is in SECONDS
        CurrencyHolder m_readyToUseTimerCost;

        int m_wranglerLevelReq;
        int m_xp;
        int m_levelGain;

        MyGameObjectBase m_parentRef;

        /// <summary>
        /// Copied from the source data; when false, Initialize never subscribes this level to the
        /// monitor system.
        /// </summary>
        bool m_shouldRegisterUnlock;
        bool m_isLocked = true;
        bool m_isPurchased;
        bool m_isDelivered;

        /// <summary>
        /// Suffix for the timer name; RegisterDeliveryTimer, GetDeliveryTimerRemaining and
        /// ForceUpgrade all build LevelIdentifier plus this suffix.
        /// </summary>
        string m_deliveryTimerKey = "_deliveryTimer";

        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors take a parent of either type and create the cost holders, so callers
        /// can Copy into them.
        /// </summary>
        public UpgradeBase(Equipment a_armorReff)
        {
            m_parentRef = a_armorReff;
            
            m_cost = new CurrencyHolder(-10, -10);
            m_readyToUseTimerCost = new CurrencyHolder(-10, -10);
        }

        public UpgradeBase(Zombie a_zompieReff)
        {
            m_parentRef = a_zompieReff;

            m_cost = new CurrencyHolder(-10, -10);
            m_readyToUseTimerCost = new CurrencyHolder(-10, -10);
        }

        #endregion

        #region Properties

        public string LevelIdentifier
        {
            get { return m_levelIdentifier; }
            set { m_levelIdentifier = value; }
        }
        public int LevelIndex
        {
            get { return m_levelIndex; }
            set { m_levelIndex = value; }
        }
        public int Boost
        {
            get { return m_boost; }
            set { m_boost = value; }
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
            get { return m_readyToUseTimerCost; }
            set { m_readyToUseTimerCost = value; }
        }
        public float DeliveryTimeRemaining
        {
            get { return GetDeliveryTimerRemaining(); }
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
        /// Reading has side effects: a locked upgrade whose wrangler requirement is met is unlocked
        /// by the getter and runs ManageUnlock.
        /// </summary>
        public bool IsLocked
        {
            get { return GetLockStatus(); }
            set { SetLockStatus(value); }
        }
        /// <summary>
        /// Setting always takes the silver-coin path, so a positive DeliveryTimer defers delivery;
        /// the purchase flag is then saved. While locked, the change is ignored but the stored flag
        /// is rewritten with its current value.
        /// </summary>
        public bool IsPurchased
        {
            get { return m_isPurchased; }
            set { SetPurchaseStatus(value,eCurrencyType.CURRENCY_SILVER_COINS); SavePurchaseStatus(); }
        }
        public bool IsDelivered
        {
            get { return m_isDelivered; }
        }
        public int LevelGain
        {
            get { return m_levelGain; }
            set { m_levelGain = value; }
        }
        public bool ShouldRegisterUnlock
        {
            get { return m_shouldRegisterUnlock; }
            set { m_shouldRegisterUnlock = value; }
        }

        public string RgaKey { get; set; }

        #endregion

        #region Convenient Getters
        GameManager GameMgr
        {
            get { return GameManager.Instance; }
        }

        #endregion


        #region Timer_CallBack

        /// <summary>
        /// Invoked when the timer registered under LevelIdentifier plus the suffix runs out.
        /// </summary>
        void DeliveryTimerCallBack()
        {
            SetAsDelivered();
            SaveDeliveryStatus();
        }

        #endregion

        #region Destructor

        ~UpgradeBase()
        {
            m_cost = null;
            m_readyToUseTimerCost =  null;
        }

        #endregion

        #region Public_methods
        /// <summary>
        /// Flags must be loaded before ManageTimers and the monitor check. Pricing runs last, so
        /// those steps see WranglerLevelReq and DeliveryTimer as set from the source data, not the
        /// pricing-tool values.
        /// </summary>
        public void Initialize()
        {
            Utility.PrintDebugMsg("Galdera:Initialize This Upgrade");
            SetLockStatusFromSaveData();
            SetPurchaseStatusFromSaveData();
            SetDeliveryStatusFromSaveData();

            ManageTimers();

            if (m_shouldRegisterUnlock)
            {
                ManageMonitorRegisteration();
            }

            Utility.PrintDebugMsg("Galdera:Set This Upgrade Pricing Tool Values");
            SetValueFromPricingToolTool();
        }
        #endregion

        #region Lock_Management
        /// <summary>
        /// An unlocked upgrade returns at once. Example: a requirement of 3 with wrangler level 3
        /// gives 3 &lt;= 3, so the upgrade unlocks and ManageUnlock runs. The lock flag is not
        /// saved here unless ManageUnlock saves it.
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
        void SaveLockStatus()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            manager.SaveLockStatus();
        }
        void SetLockStatusFromSaveData()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            m_isLocked = manager.GetLockStatus();
        }
        /// <summary>
        /// ManageUnlock runs for either value. For a free upgrade it clears the lock again, so
        /// SetLockStatus(true) leaves a free upgrade unlocked.
        /// </summary>
        void SetLockStatus(bool a_value)
        {
            m_isLocked = a_value;
            SaveLockStatus();

            ManageUnlock();
        }
        /// <summary>
        /// Unlike the battle-use version, this also clears and saves the lock flag. The
        /// ManageTimers call finds the upgrade already delivered and registers nothing.
        /// </summary>
        void ManageUnlock()
        {
            if (m_cost.GetFreeStatus())
            {
                m_isPurchased = true;
                m_isLocked = false;
                SetAsDelivered();
                ManageTimers();
                SavePurchaseStatus();
                SaveLockStatus();
            }
        }
        #endregion
        #region Purchase_Management
        /// <summary>
        /// Ignored while locked. With a value of true: gold delivers immediately, silver with
        /// DeliveryTimer 3600 registers a 3600-second timer, and silver with DeliveryTimer 0
        /// delivers immediately. A false value only clears the field. Nothing is saved here; the
        /// IsPurchased setter saves afterwards.
        /// </summary>
        public void SetPurchaseStatus(bool a_value, eCurrencyType a_currency = eCurrencyType.CURRENCY_SILVER_COINS) // only call when PurchaseUpgradeFor When IAP As true
        {
            if (m_isLocked)
                return;

            m_isPurchased = a_value;
            if (a_value)
            {
                if (a_currency == eCurrencyType.CURRENCY_GOLD_COINS)
                {
                    SetAsDelivered();
                }
                else
                {
                    if (m_deliveryTimer > 0)
                        RegisterDeliveryTimer();
                    else
                        SetAsDelivered();
                }
            }
        }
        void SavePurchaseStatus()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            manager.SavePurchaseStatus();
        }
        void SetPurchaseStatusFromSaveData()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            m_isPurchased = manager.GetPurchaseStatus();
        }
        #endregion
        #region Delivery_Management
        void SaveDeliveryStatus()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            manager.SaveDeliveryStatus();
        }
        void SetDeliveryStatusFromSaveData()
        {
            UpgradeDataManager manager = new UpgradeDataManager(this);
            m_isDelivered = manager.GetDeliveryStatus();
        }
        /// <summary>
        /// The flag is set first, then Xp is awarded and the parent's level rises by LevelGain.
        /// This level then becomes the parent's current upgrade, and the parent is told its timer
        /// is over and saves its upgrade state. The delivery flag is written last.
        /// </summary>
        void SetAsDelivered()
        {
            m_isDelivered = true;
            IncrementXP();
            m_parentRef.IncrementSelfLevel(m_levelGain);
            SetSelfAsCurrentUpgrade();
            m_parentRef.UpgradeTimerOver();

            m_parentRef.SaveUpgradeStatus();

            UpgradeDataManager manager = new UpgradeDataManager(this);
            manager.SaveDeliveryStatus();
        }
        void SetSelfAsCurrentUpgrade() // must be called only when upgrade is Delivered. and must be done for every level
        {
            m_parentRef.SetUpgradeFromKey(m_levelIdentifier);
            m_parentRef.SaveUpgradeStatus();
        }
        /// <summary>
        /// Delivers immediately whatever the lock, purchase or timer state, then asks the timer
        /// manager to remove the timer under the name RegisterDeliveryTimer uses.
        /// </summary>
        public void ForceUpgrade()
        {
            SetAsDelivered();
            GameManager.Instance.TimerMgr.RemoveTimerForKey(LevelIdentifier+m_deliveryTimerKey);
        }
        #endregion
        #region Misc_Methods
        void ManageTimers()
        {
            RegisterDeliveryTimer();
        }
        /// <summary>
        /// Registers only for a purchased, undelivered upgrade with a positive timer, counted in
        /// seconds.
        /// </summary>
        void RegisterDeliveryTimer()
        {
            if (m_isPurchased && !m_isDelivered && m_deliveryTimer > 0.0f)
            {
                GameMgr.TimerMgr.RegisterTimeEvent(LevelIdentifier + m_deliveryTimerKey, DeliveryTimerCallBack, TimerManager.eUnitType.SECONDS, m_deliveryTimer);
            }
        }
        public float GetDeliveryTimerRemaining()
        {
            return (float)GameMgr.TimerMgr.GetTimeRemainingInSeconds(LevelIdentifier + m_deliveryTimerKey);
        }
        void IncrementXP()
        {
            GameManager.Instance.PlayerProfile.XpInfo.IncrementXP((ObscuredInt)m_xp);
        }
        /// <summary>
        /// Checks the IsLocked property, not the field. If the player already meets the
        /// requirement, the upgrade unlocks here, runs ManageUnlock and is not subscribed.
        /// </summary>
        void ManageMonitorRegisteration()
        {
            if (IsLocked)
            {
                if (m_parentRef.EntityType == eEntityType.TYPE_ZOMBIE)
                    GameManager.Instance.MonitorSys.AddDelegate_Zombie(WranglerCallBack);
                if (m_parentRef.EntityType == eEntityType.TYPE_ARMOR)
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
                        a_monitoreSystem.AddUpgradeUnlockInfo(ref a_container, m_parentRef.Key, true,m_parentRef.EntityType);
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
        /// Parents that are not a zombie, armor or weapon count as purchased, leaving only the
        /// level requirement.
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
        /// Looks the item up by LevelIdentifier; with no item, the earlier values stay. Price1 and
        /// Price2 set the cost, and Price3 and Price4 set the delivery-timer cost. Extra_1 sets the
        /// wrangler requirement and Extra_2 the delivery seconds, each unless it reads "NULL" in
        /// any letter case; e.g. Extra_2 "120" gives a 120-second delivery.
        /// </summary>
        void SetValueFromPricingToolTool()
        {
            RGPlugins.PricingTool.Item item = GameManager.Instance.PricingItemCollection.GetItem(m_levelIdentifier);

            if (item != null)
            {
                m_cost.SilverCoins = (int)item.Price1;
                m_cost.GoldCoins = (int)item.Price2;

                m_readyToUseTimerCost.SilverCoins = (int)item.Price3;
                m_readyToUseTimerCost.GoldCoins = (int)item.Price4;

                if (item.Extra_1.ToUpper() != "NULL")
                    m_wranglerLevelReq = Utility.ParseStrToInt(item.Extra_1);

                if (item.Extra_2.ToUpper() != "NULL")
                    m_deliveryTimer = Utility.ParseStrToInt(item.Extra_2);
            }
        }
        #endregion

    }
}
