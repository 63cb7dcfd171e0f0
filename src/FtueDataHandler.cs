/*
 * Persists first-time-user-experience progress through DataUtility, one storage key per value, and
 * mirrors the tutorial flags onto the shared SecureData.GameManager. Every property is a thin
 * read/write over a single key: booleans for tutorial flags, enum names stored as strings for
 * stage values, and ints for phase counters. Initialize must run once the manager exists, since it
 * copies the stored flags onto it. After that, writes through these properties go only to storage
 * and do not update the manager's copies.
 */
using UnityEngine;

public class FtueDataHandler : DataHandlerBase
{
    /// <summary>
    /// Target of Initialize, and the source of the fallback values for the achievement and wrangler
    /// flags.
    /// </summary>
    private SecureData.GameManager m_gameManager;

    /// <summary>
    /// Each string field below is a storage key; changing its value makes previously saved progress
    /// unreachable, and the getters then return their default argument instead.
    /// </summary>
    string m_currentStage = "_currentStage";
    string m_zombieUpgradeState = "_currentUpgradeState";
    string m_zombieUpgradePhase = "_ftuezombieUpgradePhase";
    string m_zombieWeaponPhase = "_ftueZombieWeaponPhase";
    string m_zombieArmorPhase = "_ftuezombieArmorPhase";

    string m_ftueWeaponKey = "_ftueWeaponKey";
    string m_ftueArmorKey = "_ftueArmorKey";
    string m_ArmorWeaponPrefigt = "_ArmorWeaponPrefigt";

    string FTUE_WEAPON_STORE = "FTUE_WEAPON_STORE";
    string FTUE_ARMOR_STORE = "FTUE_ARMOR_STORE";
    string FTUE_ZOMBIE_STORE = "FTUE_ZOMBIE_STORE";
    string FTUE_ZOMBIE_UPGRADE = "FTUE_ZOMBIE_UPGRADE";

    string INGAME_FTUE = "INGAME_FTUE";
    string RESULT_FTUE = "RESULT_FTUE";
    string RIPOFF_FTUE = "RIPOFF_FTUE";
    string SUNSHINE_FTUE = "SUNSHINE_FTUE";

    string m_ZombieUpgradeCurrency= "_ZombieUpgradeCurrency";
    string m_ZombieWeaponCurrency = "_ZombieWeaponCurrency";
    string m_ZombieArmorCurrency = "_ZombieArmorCurrency";

    string m_zombieStoreFtueState = "_zombieStoreFtueState";

    string WranglerShow = "_WranglerShow";
    string AchivementShow = "_AchivementShow";

    public FtueDataHandler(SecureData.GameManager a_gameaManager)
    {
        m_gameManager = a_gameaManager;
    }

    /// <summary>
    /// Nothing is read from storage until this runs; the constructor only keeps the manager
    /// reference.
    /// </summary>
    public void Initialize()
    {
        Debug.LogError(" ISAchivementShow  " + m_gameManager.ISAchivementShow);
        // The tutorial flags default to true, so on a fresh install every one of them reads as
        // true on the manager.
        m_gameManager.ISInGameFTUE = SetGetIngameFtue;
        m_gameManager.ISRipOffFTUE = SetGetRipOffFtue;
        m_gameManager.ISSunshineFTUE = SetGetSunshineFtue;
        m_gameManager.ISResultFTUE = SetGetResultFtue;
        m_gameManager.ISZombieStoreFTUE = SetGetZombieStoreState;
        m_gameManager.ISZombieUpGradeFTUE = SetGetZombieUpGradeState;
        m_gameManager.ISZombieWeaponFTUE = SetGetZombieWeaponState;
        m_gameManager.ISZombieArmorFTUE = SetGetZombieArmorState;
        // The two signpost flags are read straight from their own keys with a default of true, and
        // this class has no property that writes them back.
        m_gameManager.IsAchivmentSignPost = DataUtility.GetBool("AchivmentSignPost_key", true);
        m_gameManager.IsPlayeProfileSignPost = DataUtility.GetBool("PlayeProfileSignPost_key", true);
        // SetGetAchivementShow falls back to the manager's current ISAchivementShow, so whatever
        // the manager held before this assignment becomes the default when nothing was saved; the
        // logs print the value before and after.
        m_gameManager.ISAchivementShow = SetGetAchivementShow;
        m_gameManager.ISWranglerShow = SetGetWranglerShow;


        Debug.LogError(" GameManager.Instance.ISResultFTUE   " + m_gameManager.ISResultFTUE);
        Debug.LogError("After::::: ISAchivementShow  " + m_gameManager.ISAchivementShow);

    }

    /// <summary>
    /// Saved as the enum member's name through ToString, so renaming a ZombieStoreFtueState member
    /// stops old saves from parsing; with nothing saved the string defaults to the ZOMBIE_STORE
    /// name, and COMPLETE is passed to Utility.ParseEnum alongside it.
    /// </summary>
    public ZombieStoreFtueState SetGetZombieStoreFtueState
    {
        get
        {
            return Utility.ParseEnum<ZombieStoreFtueState>(ZombieStoreFtueState.COMPLETE, DataUtility.GetString(m_zombieStoreFtueState, ZombieStoreFtueState.ZOMBIE_STORE.ToString()));
        }
        set
        {
            DataUtility.SetString(m_zombieStoreFtueState, value.ToString());
        }
    }


    /// <summary>
    /// Each tutorial flag has its own key, so writing one leaves the others untouched.
    /// </summary>
    public bool SetGetZombieStoreState
    {
        get
        {
            return DataUtility.GetBool(FTUE_ZOMBIE_STORE, true);
        }
        set
        {
            DataUtility.SetBool(FTUE_ZOMBIE_STORE, value);
        }

    }

    public bool SetGetZombieUpGradeState
    {
        get
        {
            return DataUtility.GetBool(FTUE_ZOMBIE_UPGRADE, true);
        }
        set
        {
            DataUtility.SetBool(FTUE_ZOMBIE_UPGRADE, value);
        }

    }

    public bool SetGetZombieWeaponState
    {
        get
        {
            return DataUtility.GetBool(FTUE_WEAPON_STORE, true);
        }
        set
        {
            DataUtility.SetBool(FTUE_WEAPON_STORE, value);
        }

    }

    public bool SetGetZombieArmorState
    {
        get
        {
            return DataUtility.GetBool(FTUE_ARMOR_STORE, true);
        }
        set
        {
            DataUtility.SetBool(FTUE_ARMOR_STORE, value);
        }
    }


    public bool SetGetIngameFtue
    {
        get
        {
            return DataUtility.GetBool(INGAME_FTUE, true);
        }
        set
        {
            DataUtility.SetBool(INGAME_FTUE, value);
        }
    }

    public bool SetGetRipOffFtue
    {
        get
        {
            return DataUtility.GetBool(RIPOFF_FTUE, true);
        }
        set
        {
            DataUtility.SetBool(RIPOFF_FTUE, value);
        }
    }

    public bool SetGetSunshineFtue
    {
        get
        {
            return DataUtility.GetBool(SUNSHINE_FTUE, true);
        }
        set
        {
            DataUtility.SetBool(SUNSHINE_FTUE, value);
        }
    }

    public bool SetGetResultFtue
    {
        get
        {
            return DataUtility.GetBool(RESULT_FTUE, true);
        }
        set
        {
            DataUtility.SetBool(RESULT_FTUE, value);
        }
    }




    /// <summary>
    /// A fresh install reads FTUE_INGAME; MAX is handed to ParseEnum with the stored name, the same
    /// pattern as the other enum properties.
    /// </summary>
    public SecureData.eFtuePhases CurrentStage
    {
        get
        {
            return Utility.ParseEnum<SecureData.eFtuePhases>(SecureData.eFtuePhases.MAX, DataUtility.GetString(m_currentStage, SecureData.eFtuePhases.FTUE_INGAME.ToString()));
        }
        set
        {
            DataUtility.SetString(m_currentStage, value.ToString());
        }
    }

    /// <summary>
    /// Defaults to the UPGRADE name when unsaved, and is stored by name like CurrentStage.
    /// </summary>
    public ZombieUpGradeStae CurrentZombieUpgradeState
    {
        get
        {
            return Utility.ParseEnum<ZombieUpGradeStae>(ZombieUpGradeStae.MAX, DataUtility.GetString(m_zombieUpgradeState, ZombieUpGradeStae.UPGRADE.ToString()));
        }
        set
        {
            DataUtility.SetString(m_zombieUpgradeState, value.ToString());
        }
    }

    /// <summary>
    /// Phase counters start at 0 and are stored as given; no range is checked here, so callers own
    /// the valid range.
    /// </summary>
    public int ZombieUpgradePhase
    {
        get
        {
            return DataUtility.GetInt(m_zombieUpgradePhase, 0);
        }
        set
        {
            DataUtility.SetInt(m_zombieUpgradePhase, value);
        }
    }

    public int ZombieWeaponPhase
    {
        get
        {
            return DataUtility.GetInt(m_zombieWeaponPhase, 0);
        }
        set
        {
            DataUtility.SetInt(m_zombieWeaponPhase, value);
        }
    }

    /// <summary>
    /// Returns string.Empty until a weapon key has been saved.
    /// </summary>
    public string SelectedWeaponKey

    {
        get
        {
            return DataUtility.GetString(m_ftueWeaponKey, string.Empty);
        }
        set
        {
            DataUtility.SetString(m_ftueWeaponKey, value);
        }
    }
    public int ZombieArmorPhase
    {
        get
        {
            return DataUtility.GetInt(m_zombieArmorPhase, 0);
        }
        set
        {
            DataUtility.SetInt(m_zombieArmorPhase, value);
        }
    }

    public string SelectedArmorKey

    {
        get
        {
            return DataUtility.GetString(m_ftueArmorKey, string.Empty);
        }
        set
        {
            DataUtility.SetString(m_ftueArmorKey, value);
        }
    }
    /// <summary>
    /// Unlike the tutorial flags, this flag and the three currency flags default to false when
    /// unsaved.
    /// </summary>
    public bool SetGetArmorWeaponPre
    {
        get
        {
            return DataUtility.GetBool(m_ArmorWeaponPrefigt, false);
        }
        set
        {
            DataUtility.SetBool(m_ArmorWeaponPrefigt, value);
        }
    }
    public bool SetGetZombieUpgradeCurrency
    {
        get
        {
            return DataUtility.GetBool(m_ZombieUpgradeCurrency, false);
        }
        set
        {
            DataUtility.SetBool(m_ZombieUpgradeCurrency, value);
        }
    }

    public bool SetGetZombieArmorCurrency
    {
        get
        {
            return DataUtility.GetBool(m_ZombieArmorCurrency, false);
        }
        set
        {
            DataUtility.SetBool(m_ZombieArmorCurrency, value);
        }
    }

    public bool SetGetZombieWeaponCurrency
    {
        get
        {
            return DataUtility.GetBool(m_ZombieWeaponCurrency, false);
        }
        set
        {
            DataUtility.SetBool(m_ZombieWeaponCurrency, value);
        }
    }

    /// <summary>
    /// The fallback is read from the manager at each call, so with nothing saved the result follows
    /// whatever the manager currently holds.
    /// </summary>
    public bool SetGetAchivementShow
    {
        get
        {
            return DataUtility.GetBool(AchivementShow, m_gameManager.ISAchivementShow);
        }
        set
        {
            DataUtility.SetBool(AchivementShow, value);
        }
    }


    /// <summary>
    /// Same fallback pattern as SetGetAchivementShow, using the manager's ISWranglerShow.
    /// </summary>
    public bool SetGetWranglerShow
    {
        get
        {
            return DataUtility.GetBool(WranglerShow, m_gameManager.ISWranglerShow);
        }
        set
        {
            DataUtility.SetBool(WranglerShow, value);
        }
    }

}
