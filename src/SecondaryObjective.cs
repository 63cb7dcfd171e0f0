using SecureData;
using Custom.UFE;

/// <summary>
/// A fight challenge ("block 5 times", "win with a mauler", ...) read from
/// SecondaryObjectives/SecondaryObj. One instance per challenge is shared by every fight that
/// lists it: InitializeCounts starts an attempt, RegisterCallBacks hooks the category's counters
/// to the fighters' InGameEventManagers, and CheckForObjectiveConditionCompletion judges it. A
/// challenge pays its reward the first time it is met in a fight (its stars in the fight's
/// ObjCollection are still 0). Categories without a class of their own use this base, which
/// never completes.
/// </summary>
public class SecondaryObjective
{
	#region Variables
	protected eSecondaryObjectiveCategoryID m_eSecObjectiveCatID;

	/// <summary>Met in the current attempt.</summary>
	protected bool m_bIsConditionAchievedThisAttempt;

	/// <summary>Met in the current attempt for the first time in this fight.</summary>
	protected bool m_bIsFirstTimeAchievedThisAttempt;

	private bool m_isRewardAddedBeforeResultCalculation;
	private SecondaryObjectivesManager m_secObjMgr;
	private string m_secondaryObjStrID;
	private eSecObjFightEndCondition m_secObjFightEndCondition = eSecObjFightEndCondition.COMPLETE;
	private float m_floatParam;
	private int m_intParam;
	private eAnimationMovesState m_animMoveParam = eAnimationMovesState.LAST;
	private eZombieType m_zombieClass = eZombieType.MAX;
	private string m_zombieStrID = "NULL";
	private string m_weaponStrID = "NULL";
	private string m_wpUpgradeID = "NULL";
	private string m_armorStrID = "NULL";
	private string m_armorUpgradeID = "NULL";
	private string m_textKeyID;
	private Reward m_secObjRewardAvailable = new Reward(0, 0, 0, 0);
	private Reward m_secObjRewardEarned = new Reward(0, 0, 0, 0);
	#endregion

	public SecondaryObjective(eSecondaryObjectiveCategoryID a_eSecObjCatID)
	{
		m_eSecObjectiveCatID = a_eSecObjCatID;
	}

	#region Properties
	/// <summary>The challenge's key (column 0).</summary>
	public string SecondaryObjStrID { get { return m_secondaryObjStrID; } set { m_secondaryObjStrID = value; } }

	public eSecondaryObjectiveCategoryID SecondaryObjCatID { get { return m_eSecObjectiveCatID; } set { m_eSecObjectiveCatID = value; } }

	/// <summary>When the challenge is judged.</summary>
	public eSecObjFightEndCondition SecObjFightEndCondition { get { return m_secObjFightEndCondition; } set { m_secObjFightEndCondition = value; } }

	/// <summary>The manager whose event managers and fight the challenge uses.</summary>
	public SecondaryObjectivesManager SecObjMgr { get { return m_secObjMgr; } set { m_secObjMgr = value; } }

	/// <summary>Number parameter (health, seconds); 10000 when the file says NULL.</summary>
	public float FloatParam { get { return m_floatParam; } set { m_floatParam = value; } }

	/// <summary>Count parameter; 10000 when the file says NULL.</summary>
	public int IntParam { get { return m_intParam; } set { m_intParam = value; } }

	/// <summary>Move parameter; LAST for none.</summary>
	public eAnimationMovesState AnimMoveParam { get { return m_animMoveParam; } set { m_animMoveParam = value; } }

	/// <summary>Zombie class the player must fight with; MAX for any.</summary>
	public eZombieType ZombieClass { get { return m_zombieClass; } set { m_zombieClass = value; } }

	/// <summary>Zombie the player must fight with; "NULL" for any.</summary>
	public string ZombieStrID { get { return m_zombieStrID; } set { m_zombieStrID = value; } }

	/// <summary>Weapon the player must fight with; "NULL" for any.</summary>
	public string WeaponStrID { get { return m_weaponStrID; } set { m_weaponStrID = value; } }

	/// <summary>Upgrade (LevelIdentifier) that weapon must have; "NULL" for any.</summary>
	public string WpUpgradeID { get { return m_wpUpgradeID; } set { m_wpUpgradeID = value; } }

	/// <summary>Armour the player must fight with; "NULL" for any.</summary>
	public string ArmorStrID { get { return m_armorStrID; } set { m_armorStrID = value; } }

	/// <summary>Upgrade (LevelIdentifier) that armour must have; "NULL" for any.</summary>
	public string ArmorUpgradeID { get { return m_armorUpgradeID; } set { m_armorUpgradeID = value; } }

	/// <summary>Localization key of the challenge's text.</summary>
	public string TextKeyID { get { return m_textKeyID; } set { m_textKeyID = value; } }

	/// <summary>What the challenge pays.</summary>
	public Reward SecObjRewardAvailable { get { return m_secObjRewardAvailable; } set { m_secObjRewardAvailable = value; } }

	/// <summary>What it paid in the current fight.</summary>
	public Reward SecObjRewardEarned { get { return m_secObjRewardEarned; } set { m_secObjRewardEarned = value; } }

	public bool IsConditionAchievedThisAttempt { get { return m_bIsConditionAchievedThisAttempt; } }

	public bool IsFirstTimeAchievedThisAttempt { get { return m_bIsFirstTimeAchievedThisAttempt; } }

	/// <summary>Whether the reward was already paid during the fight.</summary>
	public bool IsRewardAddedBeforeResultCalculation { get { return m_isRewardAddedBeforeResultCalculation; } set { m_isRewardAddedBeforeResultCalculation = value; } }
	#endregion

	#region Virtual methods
	/// <summary>
	/// Starts an attempt: nothing is met yet. Categories also reset their counters.
	/// </summary>
	public virtual void InitializeCounts()
	{
		m_bIsConditionAchievedThisAttempt = false;
		m_bIsFirstTimeAchievedThisAttempt = false;
		m_isRewardAddedBeforeResultCalculation = false;
	}

	/// <summary>
	/// Adds (true) or removes (false) the category's event handlers.
	/// </summary>
	public virtual void RegisterCallBacks(bool _bRegister)
	{
	}

	/// <summary>
	/// Judges the challenge; a category sets m_bIsConditionAchievedThisAttempt when it is met.
	/// </summary>
	public virtual void CheckForObjectiveConditionCompletion()
	{
	}

	/// <summary>
	/// Once met, marks the attempt as the first completion when the fight holds no stars for the
	/// challenge yet.
	/// </summary>
	public virtual void CheckForFirstTimeObjectiveCompletion()
	{
		if (!m_bIsConditionAchievedThisAttempt || m_bIsFirstTimeAchievedThisAttempt)
		{
			return;
		}

		int l_stars = 0;
		m_secObjMgr.CurrentFightMode.ObjCollection.TryGetValue(m_secondaryObjStrID, out l_stars);
		m_bIsFirstTimeAchievedThisAttempt = (l_stars == 0);
	}
	#endregion

	#region Conditions
	/// <summary>
	/// Whether the player's zombie is of the required class and is the required zombie.
	/// </summary>
	protected bool CheckForAdditionalZombieConditions()
	{
		Zombie l_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;

		if (m_zombieClass != eZombieType.MAX && l_zombie.Type != m_zombieClass)
		{
			return false;
		}
		return m_zombieStrID == "NULL" || l_zombie.Key == m_zombieStrID;
	}

	/// <summary>
	/// Whether the player's weapon and armour are the required ones, at the required upgrades.
	/// </summary>
	protected bool CheckForAdditionalWeaponConditions()
	{
		AbstractZombieConfig l_config = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
		return IsEquipmentAsRequired(l_config.MyWeapon, m_weaponStrID, m_wpUpgradeID) && IsEquipmentAsRequired(l_config.MyArmor, m_armorStrID, m_armorUpgradeID);
	}

	/// <summary>
	/// The unarmed form of a move, so armed and unarmed moves count alike (comboAttack_3_weapon
	/// gives comboAttack_3, sp2_weapon gives sp2_noweapon).
	/// </summary>
	protected static eAnimationMovesState GetUnarmedMove(eAnimationMovesState a_move)
	{
		if (a_move >= eAnimationMovesState.basicAttack_1_weapon && a_move <= eAnimationMovesState.comboAttack_14_weapon)
		{
			return a_move - (eAnimationMovesState.basicAttack_1_weapon - eAnimationMovesState.basicAttack_1);
		}
		switch (a_move)
		{
		case eAnimationMovesState.sp1_weapon: return eAnimationMovesState.sp1_noweapon;
		case eAnimationMovesState.sp2_weapon: return eAnimationMovesState.sp2_noweapon;
		case eAnimationMovesState.sp3_weapon: return eAnimationMovesState.sp3_noweapon;
		case eAnimationMovesState.ripoff_weapon: return eAnimationMovesState.ripoff_noweapon;
		}
		return a_move;
	}

	/// <summary>
	/// Whether a move is a medium attack: combos 1 to 4 and combo 9, armed or not.
	/// </summary>
	protected static bool IsMediumAttack(eAnimationMovesState a_move)
	{
		eAnimationMovesState l_move = GetUnarmedMove(a_move);
		return (l_move >= eAnimationMovesState.comboAttack_1 && l_move <= eAnimationMovesState.comboAttack_4) || l_move == eAnimationMovesState.comboAttack_9;
	}

	/// <summary>
	/// Whether a move is a class combo: combos 8 (knock-down) to 12, armed or not.
	/// </summary>
	protected static bool IsClassCombo(eAnimationMovesState a_move)
	{
		eAnimationMovesState l_move = GetUnarmedMove(a_move);
		return l_move >= eAnimationMovesState.comboAttack_8_KnockDown && l_move <= eAnimationMovesState.comboAttack_12;
	}

	private bool IsEquipmentAsRequired(Equipment a_equipment, string a_key, string a_upgradeID)
	{
		if (a_key != "NULL" && (a_equipment == null || a_equipment.Key != a_key))
		{
			return false;
		}
		if (a_upgradeID != "NULL" && (a_equipment == null || a_equipment.CurrentUpgrade == null || a_equipment.CurrentUpgrade.LevelIdentifier != a_upgradeID))
		{
			return false;
		}
		return true;
	}
	#endregion
}
