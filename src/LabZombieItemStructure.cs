using UnityEngine;

/// <summary>
/// A zombie card of the lab: the zombie config it shows, or a melee pack of that zombie, with the
/// zombie's level and its health, damage and specials bars.
/// </summary>
public class LabZombieItemStructure : LabItemStructure
{
    #region Inspector
    [SerializeField]
    private ZombieBattleUSeUpgradeController m_healthBar;
    [SerializeField]
    private ZombieBattleUSeUpgradeController m_damageBar;
    [SerializeField]
    private ZombieBattleUSeUpgradeController m_specialBar;
    [SerializeField]
    private UILabel m_zombieLevel;
    [SerializeField]
    private UISprite m_infoBg;
    [SerializeField]
    private GameObject m_meleePackRoot;
    [SerializeField]
    private GameObject m_disabledBg;
    #endregion

    private AbstractZombieConfig m_config;

    private string m_meleePackKey;

    /// <summary>
    /// The config of the zombie shown on the card.
    /// </summary>
    public AbstractZombieConfig Config
    {
        get { return m_config; }
        set { m_config = value; }
    }

    /// <summary>
    /// The melee pack the card sells, or null for a plain zombie card.
    /// </summary>
    public string MeleePackKey
    {
        get { return m_meleePackKey; }
        set { m_meleePackKey = value; }
    }

    public ZombieBattleUSeUpgradeController HealthBar
    {
        get { return m_healthBar; }
    }

    public ZombieBattleUSeUpgradeController DamageBar
    {
        get { return m_damageBar; }
    }

    public ZombieBattleUSeUpgradeController SpecialBar
    {
        get { return m_specialBar; }
    }

    /// <summary>
    /// The zombie's level text.
    /// </summary>
    public string ZombieLevel
    {
        set { m_zombieLevel.text = value; }
    }

    /// <summary>
    /// The colour behind the level, equipped or not.
    /// </summary>
    public Color32 SetInfoBgColor
    {
        set { m_infoBg.color = value; }
    }

    /// <summary>
    /// Shows the melee pack marking of a melee pack card.
    /// </summary>
    public bool SetMeleePaackActive
    {
        set { m_meleePackRoot.SetActive(value); }
    }

    /// <summary>
    /// Greys the card out (tutorials disable the cards they do not point at).
    /// </summary>
    public bool DisabledBg
    {
        set { m_disabledBg.SetActive(value); }
    }
}
