using System.Collections.Generic;
using UnityEngine;

namespace SecureData
{
    /// <summary>
    /// Everything the player has: coins, XP and wrangler level, sunshine, rip-off counts, the
    /// inventory of zombies and equipment, the zombie configs, and the brain power (energy) that
    /// fights use up: filled slots out of the current level's total, refilling one slot per
    /// RefilTimer seconds. Saved through DataUtility and read again on the next launch.
    /// </summary>
    public class PlayerProfile
    {
        #region Variables
        const string m_currencyKey = "Player";
        const string m_brainPowerSlotsKey = "Player_brainPowerSlots";
        const string m_brainPowerRefillTimerKey = "Player_brainPowerRefill";
        /// <summary>Coins of a new player.</summary>
        const int m_startGold = 20;
        const int m_startSilver = 1000;

        CurrencyHolder m_currency;
        WranglerInfo m_wranglerInfo;
        XPInfo m_xpInfo;
        SunShineSystem m_sunShine;
        RipOffInfo m_ripOff;
        Inventory m_inventory;
        ZombieConfigManager m_zombieConfigMgr;

        /// <summary>
        /// Zombie whose brain-power levels are the player's (every zombie lists the same levels):
        /// the first of the inventory.
        /// </summary>
        Zombie m_brainPowerZombie;
        int m_brainPowerFilledSlots;

        MyDelegates.DelegateVoid m_brainPowerFillCallBack;
        MyDelegates.DelegateVoid m_brainPowerConsumeCallBack;
        MyDelegates.DelegateVoidSingleParam<string> m_refillTimerCallback;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the saved coins (a purse that saves every change), XP and level. Runs while
        /// GameManager is being built, so it must not reach GameManager.Instance.
        /// </summary>
        public PlayerProfile()
        {
            m_currency = new CurrencyHolder(m_currencyKey, m_startGold, m_startSilver);
            m_wranglerInfo = new WranglerInfo(m_currency);
            m_xpInfo = new XPInfo(m_wranglerInfo);
            m_sunShine = new SunShineSystem();
            m_ripOff = new RipOffInfo();
            m_inventory = new Inventory();
            m_zombieConfigMgr = new ZombieConfigManager();
        }
        #endregion

        #region Properties
        /// <summary>The player's gold and silver.</summary>
        public CurrencyHolder Currency
        {
            get { return m_currency; }
        }

        /// <summary>Wrangler level and level rewards.</summary>
        public WranglerInfo WranglerInfo
        {
            get { return m_wranglerInfo; }
        }

        /// <summary>XP toward the next wrangler level.</summary>
        public XPInfo XpInfo
        {
            get { return m_xpInfo; }
        }

        /// <summary>Sunshine collected.</summary>
        public SunShineSystem SunShine
        {
            get { return m_sunShine; }
        }

        /// <summary>Rip-off counts.</summary>
        public RipOffInfo RipOff
        {
            get { return m_ripOff; }
        }

        /// <summary>The player's zombies, weapons, armours and boosts.</summary>
        public Inventory Inventory
        {
            get { return m_inventory; }
        }

        /// <summary>The player's zombie configs and the selected one.</summary>
        public ZombieConfigManager ZombieConfigMgr
        {
            get { return m_zombieConfigMgr; }
        }

        /// <summary>Stars won in all leagues.</summary>
        public int StarsCollected
        {
            get
            {
                int l_stars = BonusStars;
                foreach (LeagueMode l_league in GameManager.Instance.GameModeManagersList[eGameMode.LEAGUE].ModeList)
                {
                    l_stars += l_league.GetStarsCollected();
                }
                return l_stars;
            }
        }

        /// <summary>
        /// Brain power left. Setting it saves it, calls the fill or consume callback and, while
        /// below the level total, keeps the refill timer running.
        /// </summary>
        public int BrainPowerFilledSlots
        {
            get { return m_brainPowerFilledSlots; }
            set
            {
                int l_old = m_brainPowerFilledSlots;
                m_brainPowerFilledSlots = value;
                DataUtility.SetInt(m_brainPowerSlotsKey, m_brainPowerFilledSlots);
                ManageRefillTimer();

                if (value > l_old && m_brainPowerFillCallBack != null)
                    m_brainPowerFillCallBack();
                else if (value < l_old && m_brainPowerConsumeCallBack != null)
                    m_brainPowerConsumeCallBack();
            }
        }

        /// <summary>The brain-power level reached.</summary>
        public ZombieBattleUse CurrentBrainPower
        {
            get { return m_brainPowerZombie.CurrentBattleUse; }
        }

        /// <summary>LevelKey of the current brain-power level.</summary>
        public object CurrentBrainPowerKey
        {
            get { return CurrentBrainPower.LevelKey; }
        }

        /// <summary>Slots of the current brain-power level.</summary>
        public int CurrentLevelTotalSlots
        {
            get { return CurrentBrainPower.BattleUseSlot; }
        }

        /// <summary>Slots of the last brain-power level.</summary>
        public int MaxBattleSlots
        {
            get
            {
                int l_max = 0;
                foreach (KeyValuePair<string, ZombieBattleUse> l_pair in m_brainPowerZombie.BattleUseCollection)
                    l_max = l_pair.Value.BattleUseSlot;
                return l_max;
            }
        }

        /// <summary>Called when brain power goes up.</summary>
        public MyDelegates.DelegateVoid BrainPowerFillCallBack
        {
            set { m_brainPowerFillCallBack = value; }
        }

        /// <summary>Called when brain power goes down.</summary>
        public MyDelegates.DelegateVoid BrainPowerConsumeCallBack
        {
            set { m_brainPowerConsumeCallBack = value; }
        }

        /// <summary>Called with the selected zombie's key when a brain-power slot refills.</summary>
        public MyDelegates.DelegateVoidSingleParam<string> RefillTimerCallback
        {
            set { m_refillTimerCallback = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Loads the player's items and configs and the brain power. Needs the data warehouse to be
        /// populated first.
        /// </summary>
        public void Initialize()
        {
            m_sunShine.LoadStats();
            m_ripOff.Load();
            m_inventory.Initialize();
            m_zombieConfigMgr.Initialize();

            foreach (KeyValuePair<string, Zombie> l_pair in m_inventory.ZombieMgr.ZombieCollection)
            {
                m_brainPowerZombie = l_pair.Value;
                break;
            }

            m_brainPowerFilledSlots = DataUtility.GetInt(m_brainPowerSlotsKey, CurrentLevelTotalSlots);
            ManageRefillTimer();
        }

        /// <summary>
        /// The brain-power level after the one under a_currentKey, or null. Reading its lock
        /// unlocks it when the player's level allows.
        /// </summary>
        public BattleUseBase GetNextBrainPower(object a_currentKey)
        {
            bool l_found = false;
            foreach (KeyValuePair<string, ZombieBattleUse> l_pair in m_brainPowerZombie.BattleUseCollection)
            {
                if (l_found)
                {
                    bool l_isLocked = l_pair.Value.IsLocked;
                    return l_pair.Value;
                }
                l_found = l_pair.Key == (string)a_currentKey;
            }
            return null;
        }

        /// <summary>
        /// Adds brain power, up to the level total.
        /// </summary>
        public void AddBattleUseSlots(int a_slots)
        {
            BrainPowerFilledSlots = Mathf.Min(m_brainPowerFilledSlots + a_slots, CurrentLevelTotalSlots);
        }

        /// <summary>
        /// Fills every brain-power slot.
        /// </summary>
        public void MakeBattleUSeSlotFull()
        {
            BrainPowerFilledSlots = CurrentLevelTotalSlots;
        }

        /// <summary>
        /// Seconds until the next brain-power slot refills; 0 when none is refilling.
        /// </summary>
        public double GetRefilTimerRemaining()
        {
            return GameManager.Instance.TimerMgr.GetTimeRemainingInSeconds(m_brainPowerRefillTimerKey);
        }

        /// <summary>
        /// Saves the brain power, the sunshine and the selected zombie (coins, XP and level save on
        /// every change).
        /// </summary>
        public void SaveAllPlayerData()
        {
            DataUtility.SetInt(m_brainPowerSlotsKey, m_brainPowerFilledSlots);
            m_sunShine.SaveStats();
            m_zombieConfigMgr.SaveSelectedZombie();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// While slots are empty a refill timer of the current level's RefilTimer runs; a running
        /// one keeps its end time. Full brain power has none.
        /// </summary>
        void ManageRefillTimer()
        {
            if (m_brainPowerFilledSlots < CurrentLevelTotalSlots)
                GameManager.Instance.TimerMgr.RegisterTimeEvent(m_brainPowerRefillTimerKey, RefillTimerCallBack, TimerManager.eUnitType.SECONDS, CurrentBrainPower.RefilTimer);
            else
                GameManager.Instance.TimerMgr.RemoveTimerForKey(m_brainPowerRefillTimerKey);
        }

        /// <summary>
        /// One slot back, then the next timer if slots are still empty. The fired timer is removed
        /// first, so the next one is a new timer and not the fired one, which the timer manager drops.
        /// </summary>
        void RefillTimerCallBack()
        {
            GameManager.Instance.TimerMgr.RemoveTimerForKey(m_brainPowerRefillTimerKey);
            if (m_brainPowerFilledSlots < CurrentLevelTotalSlots)
                BrainPowerFilledSlots = m_brainPowerFilledSlots + 1;
            if (m_refillTimerCallback != null)
                m_refillTimerCallback(m_zombieConfigMgr.SelectedZombieConfig.MyZombie.Key);
        }
        #endregion

        #region Stars won outside fights
        const string m_bonusStarsKey = "Player_bonusStars";

        /// <summary>Stars won outside the fights (gacha prizes), counted in StarsCollected; saved on set.</summary>
        public int BonusStars
        {
            get { return DataUtility.GetInt(m_bonusStarsKey, 0); }
            set { DataUtility.SetInt(m_bonusStarsKey, value); }
        }
        #endregion
    }
}
