using System.Collections.Generic;

/// <summary>
/// Goal of meeting every other challenge of the fight in the same attempt. It reads the others'
/// results, so it must come last in the fight's objective list and be judged after them.
/// </summary>
public class SecObjCatCheckChallengesList : SecondaryObjective
{
	public SecObjCatCheckChallengesList(eSecondaryObjectiveCategoryID _eSecObjCatID) : base(_eSecObjCatID)
	{
	}

	public override void CheckForObjectiveConditionCompletion()
	{
		base.CheckForObjectiveConditionCompletion();

		foreach (KeyValuePair<string, SecondaryObjective> l_pair in SecObjMgr.CollectionCurrentFightSecObj)
		{
			if (l_pair.Value != this && !l_pair.Value.IsConditionAchievedThisAttempt)
			{
				return;
			}
		}

		if (CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
		{
			m_bIsConditionAchievedThisAttempt = true;
			CheckForFirstTimeObjectiveCompletion();
		}
	}
}
