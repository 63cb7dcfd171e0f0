/// <summary>
/// Shared base of the things the player owns and upgrades (zombies, weapons, armours): the key
/// and kind that their upgrades (UpgradeBase) and battle uses (BattleUseBase) report to, and the
/// calls those make back on delivery.
/// </summary>
[System.Serializable]
public abstract class MyGameObjectBase
{
    #region Properties
    /// <summary>Unique key, e.g. "brute_1"; upgrade and save keys are built from it.</summary>
    public abstract string Key { get; set; }

    /// <summary>Zombie, weapon or armour.</summary>
    public abstract eEntityType EntityType { get; set; }
    #endregion

    #region Upgrade callbacks
    /// <summary>Raises the owner's level by the levels a delivered upgrade gives.</summary>
    public abstract void IncrementSelfLevel(int a_levelGained);

    /// <summary>Makes the upgrade with this LevelIdentifier the owner's current one.</summary>
    public abstract void SetUpgradeFromKey(string a_levelIdentifier);

    /// <summary>Saves which upgrades are current.</summary>
    public abstract void SaveUpgradeStatus();

    /// <summary>Called when an upgrade is delivered.</summary>
    public abstract void UpgradeTimerOver();
    #endregion

    #region Battle use callbacks
    /// <summary>Makes the battle use with this LevelKey the owner's current one.</summary>
    public abstract void SetBattleUseFromKey(string a_levelKey);

    /// <summary>Saves which battle use is current.</summary>
    public abstract void SaveBattleUseStatus();

    /// <summary>Called when a free battle use unlocks on a wrangler level-up.</summary>
    public abstract void SetBattleUseOnWranglerLevelUp();
    #endregion
}
