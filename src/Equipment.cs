using System.Collections.Generic;
using SecureData;

/// <summary>
/// A weapon or an armour as the player holds it: price, lock and purchase state, upgrade levels
/// (EquipmentUpgrade) that raise its value, and battle slots (durability, from EquipmentBattleUse
/// levels) that fights use up and that refill one by one over time. State is saved under keys
/// made from Key.
/// </summary>
[System.Serializable]
public class Equipment : EquipmentBase
{
    #region Variables
    const string m_isLockedKey = "_isLocked";
    const string m_isPurchasedKey = "_isPurchased";
    const string m_battleSlotsKey = "_battleSlots";
    const string m_currentUpgradeSaveKey = "_currentUpgrade";
    const string m_currentBattleUseSaveKey = "_currentBattleUse";
    const string m_equipmentLevelKey = "_equipmentLevel";
    const string m_refillTimerKey = "_refillTimer";

    int m_baseValue;
    int m_wranglerLevelReq;
    int m_xp;
    int m_offerPercent;
    int m_equipmentLevel;
    CurrencyHolder m_cost;
    CurrencyHolder m_directCost;

    Dictionary<string, EquipmentUpgrade> m_upgradeCollection;
    Dictionary<string, EquipmentBattleUse> m_battleUseCollection;
    string m_currentUpgradeKey;
    string m_currentBattleUseKey;

    bool m_isLocked = true;
    bool m_isPurchased;
    int m_battleSlots;

    MyDelegates.DelegateVoidSingleParam<string> m_upgradeDeliveredCallback;
    MyDelegates.DelegateVoidSingleParam<string> m_refillTimerCallback;
    #endregion

    #region Constructors
    public Equipment()
    {
        m_cost = new CurrencyHolder();
        m_directCost = new CurrencyHolder();
        m_upgradeCollection = new Dictionary<string, EquipmentUpgrade>();
        m_battleUseCollection = new Dictionary<string, EquipmentBattleUse>();
    }
    #endregion

    #region Properties
    /// <summary>Damage (weapon) or health (armour) before upgrades.</summary>
    public int BaseValue
    {
        get { return m_baseValue; }
        set { m_baseValue = value; }
    }

    /// <summary>Wrangler level at which the item unlocks.</summary>
    public int WranglerLevelReq
    {
        get { return m_wranglerLevelReq; }
        set { m_wranglerLevelReq = value; }
    }

    /// <summary>XP given when the item is bought.</summary>
    public int Xp
    {
        get { return m_xp; }
        set { m_xp = value; }
    }

    /// <summary>Sale discount shown on the store card, in percent.</summary>
    public int OfferPercent
    {
        get { return m_offerPercent; }
        set { m_offerPercent = value; }
    }

    /// <summary>Level rating of the item.</summary>
    public int EquipmentLevel
    {
        get { return m_equipmentLevel; }
        set { m_equipmentLevel = value; }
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

    /// <summary>Upgrade levels in order; the first is current until the saved state loads.</summary>
    public Dictionary<string, EquipmentUpgrade> UpgradeCollection
    {
        get { return m_upgradeCollection; }
        set { m_upgradeCollection = value; m_currentUpgradeKey = FirstKey(value); }
    }

    /// <summary>Battle-use levels in order; the first is current until the saved state loads.</summary>
    public Dictionary<string, EquipmentBattleUse> BattleUseCollection
    {
        get { return m_battleUseCollection; }
        set { m_battleUseCollection = value; m_currentBattleUseKey = FirstKey(value); }
    }

    /// <summary>Setting it saves it.</summary>
    public bool IsLocked
    {
        get { return m_isLocked; }
        set
        {
            m_isLocked = value;
            DataUtility.SetBool(Key + m_isLockedKey, m_isLocked);
        }
    }

    /// <summary>
    /// Setting it saves it. Buying unlocks the levels the player's level allows, gives the item's
    /// XP and fills its battle slots.
    /// </summary>
    public bool IsPurchased
    {
        get { return m_isPurchased; }
        set
        {
            bool l_isNewPurchase = value && !m_isPurchased;
            m_isPurchased = value;
            DataUtility.SetBool(Key + m_isPurchasedKey, m_isPurchased);
            if (l_isNewPurchase)
            {
                // Reading IsLocked unlocks the levels the player's level already allows; free
                // battle-use levels are delivered at once.
                foreach (KeyValuePair<string, EquipmentUpgrade> l_pair in m_upgradeCollection)
                {
                    bool l_isUpgradeLocked = l_pair.Value.IsLocked;
                }
                foreach (KeyValuePair<string, EquipmentBattleUse> l_pair in m_battleUseCollection)
                {
                    bool l_isBattleUseLocked = l_pair.Value.IsLocked;
                }
                GameMgr.PlayerProfile.XpInfo.IncrementXP(m_xp);
                BattleSlots = CurrentLevelTotalSlots;
            }
        }
    }

    /// <summary>True when the store sells it for coins.</summary>
    public bool IsOnSale
    {
        get { return m_cost.GoldCoins > 0 || m_cost.SilverCoins > 0; }
    }

    /// <summary>
    /// Battle slots left. Setting it saves it and, while below the level total, keeps the refill
    /// timer running.
    /// </summary>
    public int BattleSlots
    {
        get { return m_battleSlots; }
        set
        {
            m_battleSlots = value;
            DataUtility.SetInt(Key + m_battleSlotsKey, m_battleSlots);
            ManageRefillTimer();
        }
    }

    /// <summary>Key of the current upgrade level.</summary>
    public object CurrentUpgradeKey
    {
        get { return m_currentUpgradeKey; }
    }

    /// <summary>The upgrade level reached.</summary>
    public UpgradeBase CurrentUpgrade
    {
        get { return m_upgradeCollection[m_currentUpgradeKey]; }
    }

    /// <summary>The level after the current one, or null at the top.</summary>
    public UpgradeBase NextUpgrade
    {
        get { return GetNextUpgrade(m_currentUpgradeKey); }
    }

    /// <summary>Value with the current upgrade's boost.</summary>
    public int TotalValue
    {
        get { return m_baseValue + CurrentUpgrade.Boost; }
    }

    /// <summary>Value with the next upgrade's boost; the current value at the top.</summary>
    public int NextUpgradeValue
    {
        get { return NextUpgrade == null ? TotalValue : m_baseValue + NextUpgrade.Boost; }
    }

    /// <summary>Value with the last upgrade's boost.</summary>
    public int MaxUpgradeValue
    {
        get { return m_baseValue + LastValue(m_upgradeCollection).Boost; }
    }

    /// <summary>Key of the current battle-use level.</summary>
    public object CurrentBattleUseKey
    {
        get { return m_currentBattleUseKey; }
    }

    /// <summary>The battle-use level reached.</summary>
    public BattleUseBase CurrentBattleUse
    {
        get { return m_battleUseCollection[m_currentBattleUseKey]; }
    }

    /// <summary>Slots of the current battle-use level.</summary>
    public int CurrentLevelTotalSlots
    {
        get { return CurrentBattleUse.BattleUseSlot; }
    }

    /// <summary>Slots of the next battle-use level; the current total at the top.</summary>
    public int NextLevelTotalSlots
    {
        get
        {
            BattleUseBase l_next = GetNextBattleUse(m_currentBattleUseKey);
            return l_next == null ? CurrentLevelTotalSlots : l_next.BattleUseSlot;
        }
    }

    /// <summary>Slots of the last battle-use level.</summary>
    public int MaxBattleSlots
    {
        get { return LastValue(m_battleUseCollection).BattleUseSlot; }
    }

    /// <summary>Slots used up in the current level.</summary>
    public int TotalEmptyBattleSlots
    {
        get { return CurrentLevelTotalSlots - m_battleSlots; }
    }

    /// <summary>Called with Key when an upgrade is delivered.</summary>
    public MyDelegates.DelegateVoidSingleParam<string> UpgradeDeliveredCallback
    {
        set { m_upgradeDeliveredCallback = value; }
    }

    /// <summary>Called with Key when a battle slot refills.</summary>
    public MyDelegates.DelegateVoidSingleParam<string> RefillTimerCallback
    {
        set { m_refillTimerCallback = value; }
    }

    GameManager GameMgr
    {
        get { return GameManager.Instance; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Loads the saved state, then initializes every upgrade and battle use. Unlocks the item if
    /// the player's level already allows it, else waits for the level-up.
    /// </summary>
    public void Initialize()
    {
        m_isLocked = DataUtility.GetBool(Key + m_isLockedKey, true);
        m_isPurchased = DataUtility.GetBool(Key + m_isPurchasedKey, false);
        m_equipmentLevel = DataUtility.GetInt(Key + m_equipmentLevelKey, m_equipmentLevel);
        m_currentUpgradeKey = DataUtility.GetString(Key + m_currentUpgradeSaveKey, m_currentUpgradeKey);
        m_currentBattleUseKey = DataUtility.GetString(Key + m_currentBattleUseSaveKey, m_currentBattleUseKey);
        m_battleSlots = DataUtility.GetInt(Key + m_battleSlotsKey, CurrentLevelTotalSlots);

        foreach (KeyValuePair<string, EquipmentUpgrade> l_pair in m_upgradeCollection)
        {
            l_pair.Value.Initialize();
        }
        foreach (KeyValuePair<string, EquipmentBattleUse> l_pair in m_battleUseCollection)
        {
            l_pair.Value.Initialize();
        }

        if (m_isLocked)
        {
            if (m_wranglerLevelReq <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
                IsLocked = false;
            else if (EntityType == eEntityType.TYPE_WEAPON)
                GameMgr.MonitorSys.AddDelegate_Weapon(WranglerCallBack);
            else
                GameMgr.MonitorSys.AddDelegate_Armor(WranglerCallBack);
        }

        ManageRefillTimer();
    }

    /// <summary>
    /// Saves the lock and purchase flags.
    /// </summary>
    public void SavePurchaseStatus()
    {
        DataUtility.SetBool(Key + m_isLockedKey, m_isLocked);
        DataUtility.SetBool(Key + m_isPurchasedKey, m_isPurchased);
    }

    /// <summary>
    /// The upgrade after the one under a_currentKey, or null.
    /// </summary>
    public UpgradeBase GetNextUpgrade(object a_currentKey)
    {
        return NextValue(m_upgradeCollection, (string)a_currentKey);
    }

    /// <summary>
    /// The battle use after the one under a_currentKey, or null.
    /// </summary>
    public BattleUseBase GetNextBattleUse(object a_currentKey)
    {
        return NextValue(m_battleUseCollection, (string)a_currentKey);
    }
    #endregion

    #region MyGameObjectBase
    /// <summary>
    /// Makes the upgrade with this LevelIdentifier the current one (an unknown key changes
    /// nothing).
    /// </summary>
    public override void SetUpgradeFromKey(string a_levelIdentifier)
    {
        foreach (KeyValuePair<string, EquipmentUpgrade> l_pair in m_upgradeCollection)
        {
            if (l_pair.Value.LevelIdentifier == a_levelIdentifier)
                m_currentUpgradeKey = l_pair.Key;
        }
    }

    public override void SaveUpgradeStatus()
    {
        DataUtility.SetString(Key + m_currentUpgradeSaveKey, m_currentUpgradeKey);
    }

    /// <summary>
    /// Tells the screen waiting for the delivery.
    /// </summary>
    public override void UpgradeTimerOver()
    {
        if (m_upgradeDeliveredCallback != null)
            m_upgradeDeliveredCallback(Key);
    }

    public override void IncrementSelfLevel(int a_levelGained)
    {
        m_equipmentLevel += a_levelGained;
        DataUtility.SetInt(Key + m_equipmentLevelKey, m_equipmentLevel);
    }

    /// <summary>
    /// Makes the battle use with this LevelKey the current one, unless a later level is already
    /// reached.
    /// </summary>
    public override void SetBattleUseFromKey(string a_levelKey)
    {
        foreach (KeyValuePair<string, EquipmentBattleUse> l_pair in m_battleUseCollection)
        {
            if (l_pair.Value.LevelKey == a_levelKey
                && IndexOf(m_battleUseCollection, l_pair.Key) > IndexOf(m_battleUseCollection, m_currentBattleUseKey))
            {
                m_currentBattleUseKey = l_pair.Key;
            }
        }
    }

    public override void SaveBattleUseStatus()
    {
        DataUtility.SetString(Key + m_currentBattleUseSaveKey, m_currentBattleUseKey);
    }

    /// <summary>
    /// A battle-use level gained on level-up fills every slot of an owned item.
    /// </summary>
    public override void SetBattleUseOnWranglerLevelUp()
    {
        if (m_isPurchased)
            BattleSlots = CurrentLevelTotalSlots;
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Unlocks the item once the player's level reaches the requirement, and lists it among the
    /// level-up unlocks.
    /// </summary>
    void WranglerCallBack(MonitorSystem a_monitorSystem, Dictionary<string, MonitorStructure> a_container)
    {
        if (m_isLocked && m_wranglerLevelReq <= GameMgr.PlayerProfile.WranglerInfo.WranglerLevel)
        {
            IsLocked = false;
            a_monitorSystem.AddItemUnlockInfo(ref a_container, Key, true, EntityType);
        }
    }

    /// <summary>
    /// While an owned item has empty slots, a refill timer of the current level's RefilTimer runs;
    /// a running one keeps its end time. A full item has none.
    /// </summary>
    void ManageRefillTimer()
    {
        if (m_isPurchased && m_battleSlots < CurrentLevelTotalSlots)
            GameMgr.TimerMgr.RegisterTimeEvent(Key + m_refillTimerKey, RefillTimerCallBack, TimerManager.eUnitType.SECONDS, CurrentBattleUse.RefilTimer);
        else
            GameMgr.TimerMgr.RemoveTimerForKey(Key + m_refillTimerKey);
    }

    /// <summary>
    /// One slot back, then the next timer if slots are still empty. The fired timer is removed
    /// first, so the next one is a new timer and not the fired one, which the timer manager drops.
    /// </summary>
    void RefillTimerCallBack()
    {
        GameMgr.TimerMgr.RemoveTimerForKey(Key + m_refillTimerKey);
        if (m_battleSlots < CurrentLevelTotalSlots)
            BattleSlots = m_battleSlots + 1;
        if (m_refillTimerCallback != null)
            m_refillTimerCallback(Key);
    }

    static string FirstKey<T>(Dictionary<string, T> a_collection)
    {
        foreach (KeyValuePair<string, T> l_pair in a_collection)
            return l_pair.Key;
        return null;
    }

    static T LastValue<T>(Dictionary<string, T> a_collection)
    {
        T l_last = default(T);
        foreach (KeyValuePair<string, T> l_pair in a_collection)
            l_last = l_pair.Value;
        return l_last;
    }

    static T NextValue<T>(Dictionary<string, T> a_collection, string a_key) where T : class
    {
        bool l_found = false;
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
    /// <summary>
    /// The item's passive (a passive of the passive data keyed like the item), if it has one, starts
    /// working for a_owner with the zombie's.
    /// </summary>
    public void InitialiazeAndActivatePassives(CharacterController a_owner)
    {
        PassiveManager l_passives = new PassiveManager();
        l_passives.EditorInit();
        if (!l_passives.IsKeyExists(Key))
            return;
        BaseCharacterPassive l_passive = l_passives.GetPassiveForKey(Key);
        l_passive.Activate(a_owner);
        a_owner.MyZombieConfig.MyZombie.ActivePassiveLists.Add(l_passive);
    }
    #endregion
}
