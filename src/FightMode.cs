using SecureData;

/// <summary>
/// A league, boss or tutorial fight, read from Fights/LeagueFights/&lt;key&gt; by FightInfoReader.
/// Beside the common fight data it holds the score bonus paid for each kind of move and the gear
/// battle-use costs.
/// </summary>
public class FightMode : FightModeBase
{
	#region Variables
	private int m_previousFight;
	private bool m_isTryOutEnable;
	private eFightEquipmentPermission m_armorOnly = eFightEquipmentPermission.ANY;
	private int m_weaponBattleUse;
	private int m_armorBattleUse;

	private int m_ripBonus;
	private int m_mediumComboBonus;
	private int m_classComboBonus;
	private int m_shortCinematicBonus;
	private int m_projectileBonus;
	private int m_cinematicBiteBonus;
	private int m_knockDownBonus;
	private int m_boostBonus;
	private int m_weaponBonus;
	private int m_armorBonus;
	private int m_timeBonus;
	#endregion

	public FightMode(GameModeBase a_gameMode) : base(a_gameMode)
	{
	}

	#region Properties
	/// <summary>Index of the fight that precedes this one on the map.</summary>
	public int PreviousFight { get { return m_previousFight; } set { m_previousFight = value; } }

	/// <summary>Whether a try-out zombie is offered before this fight.</summary>
	public bool IsTryOutEnable { get { return m_isTryOutEnable; } set { m_isTryOutEnable = value; } }

	public eFightEquipmentPermission ArmorOnly { get { return m_armorOnly; } set { m_armorOnly = value; } }

	/// <summary>Durability the weapon loses in this fight.</summary>
	public int WeaponBattleUse { get { return m_weaponBattleUse; } set { m_weaponBattleUse = value; } }

	/// <summary>Durability the armour loses in this fight.</summary>
	public int ArmorBattleUse { get { return m_armorBattleUse; } set { m_armorBattleUse = value; } }

	/// <summary>Score for a rip-off.</summary>
	public int RipBonus { get { return m_ripBonus; } set { m_ripBonus = value; } }

	/// <summary>Score for a medium (common) combo.</summary>
	public int MediumComboBonus { get { return m_mediumComboBonus; } set { m_mediumComboBonus = value; } }

	/// <summary>Score for a class combo.</summary>
	public int ClassComboBonus { get { return m_classComboBonus; } set { m_classComboBonus = value; } }

	/// <summary>Score for a short cinematic combo.</summary>
	public int ShortCinematicBonus { get { return m_shortCinematicBonus; } set { m_shortCinematicBonus = value; } }

	/// <summary>Score for a projectile combo.</summary>
	public int ProjectileBonus { get { return m_projectileBonus; } set { m_projectileBonus = value; } }

	/// <summary>Score for a cinematic bite.</summary>
	public int CinematicBiteBonus { get { return m_cinematicBiteBonus; } set { m_cinematicBiteBonus = value; } }

	/// <summary>Score for a knock-down.</summary>
	public int KnockDownBonus { get { return m_knockDownBonus; } set { m_knockDownBonus = value; } }

	/// <summary>Score for using a boost.</summary>
	public int BoostBonus { get { return m_boostBonus; } set { m_boostBonus = value; } }

	/// <summary>Score for fighting with a weapon.</summary>
	public int WeaponBonus { get { return m_weaponBonus; } set { m_weaponBonus = value; } }

	/// <summary>Score for fighting with armour.</summary>
	public int ArmorBonus { get { return m_armorBonus; } set { m_armorBonus = value; } }

	/// <summary>Score per second left on the clock.</summary>
	public int TimeBonus { get { return m_timeBonus; } set { m_timeBonus = value; } }
	#endregion
}
