using SecureData;

/// <summary>
/// Goals about what the player fights with: a weapon, armour, both or neither, a zombie class or
/// a zombie. They read the selected zombie's gear when judged, so they listen to no event.
/// </summary>
public class SecObjCatZombieAndEquipment : SecondaryObjective
{
	public SecObjCatZombieAndEquipment(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		AbstractZombieConfig l_config = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
		bool l_hasWeapon = l_config.MyWeapon != null;
		bool l_hasArmor = l_config.MyArmor != null;
		bool l_isMet = false;

		switch (m_eSecObjectiveCatID)
		{
		case eSecondaryObjectiveCategoryID.USE_WEAPON:
			l_isMet = l_hasWeapon && CheckForAdditionalWeaponConditions();
			break;
		case eSecondaryObjectiveCategoryID.USE_ARMOR:
			l_isMet = l_hasArmor && CheckForAdditionalWeaponConditions();
			break;
		case eSecondaryObjectiveCategoryID.USE_WEAPON_ARMOR:
			l_isMet = l_hasWeapon && l_hasArmor && CheckForAdditionalWeaponConditions();
			break;
		case eSecondaryObjectiveCategoryID.USE_WEAPON_NONE:
			l_isMet = !l_hasWeapon;
			break;
		case eSecondaryObjectiveCategoryID.USE_ARMOR_NONE:
			l_isMet = !l_hasArmor;
			break;
		case eSecondaryObjectiveCategoryID.USE_WEAPON_ARMOR_NONE:
			l_isMet = !l_hasWeapon && !l_hasArmor;
			break;
		case eSecondaryObjectiveCategoryID.USE_ZOMBIE_CLASS_X:
		case eSecondaryObjectiveCategoryID.USE_ZOMBIE_X:
			// The class and zombie columns hold the requirement.
			l_isMet = true;
			break;
		}

		if (l_isMet && CheckForAdditionalZombieConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}
}
