/*
 * Counts every heavy combo player 1 executes during an attempt, keeping unarmed and armed
 * executions in two counters, and completes the objective once their sum reaches IntParam.
 * RegisterCallBacks wires the short cinematic, projectile, cinematic bite and knock-down events,
 * four for each counter, to the two increment methods. Each increment re-runs
 * CheckForObjectiveConditionCompletion while the objective is unmet and has no fight-end
 * condition. A success sets m_bIsConditionAchievedThisAttempt and goes on to the first-time reward
 * check. Repeats count here: the same combo executed twice adds 2.
 */
using UnityEngine;

using System.Net.Sockets;
using System.Xml.Serialization;

using MEC;
using Lean;
using Prime31;

using Custom.UFE;

public class SecObjCatCountHeavyComboAttacksX : SecondaryObjective
{
    //secondary objective specific member variables
    // short cinematic, projectile, cinematic bite, and knock down heavy combo attacks 
    int m_heavyComboNoWeaponCount;
    /// <summary>
    /// Both counters restart at zero in InitializeCounts and only grow during an attempt.
    /// </summary>
    int m_heavyComboWeaponCount;

    #region constructor-destructors
    /// <summary>
    /// Passes the category ID to the base; the switch in CheckForObjectiveConditionCompletion acts
    /// only when it is COUNT_HEAVY_COMBOS_X.
    /// </summary>
    public SecObjCatCountHeavyComboAttacksX(eSecondaryObjectiveCategoryID _eSecObjCatID)
        :base(_eSecObjCatID)
    { }
    //end constructor

    ~SecObjCatCountHeavyComboAttacksX()
    { }
    //end destructor
    #endregion

    #region override_functions
    public override void InitializeCounts()
    {
        // Base counts reset first, then both heavy-combo counters, so each attempt starts at zero.
        base.InitializeCounts();

        m_heavyComboNoWeaponCount = 0;
        m_heavyComboWeaponCount = 0;
    }
    //end InitializeCounts

    public override void RegisterCallBacks(bool _bRegister)
    {
        base.RegisterCallBacks(_bRegister);
        
        if (_bRegister)
        {
            // Each NoWeapon event feeds the unarmed counter and each Weapon event the armed one;
            // the else branch must remove exactly these eight pairs.
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteShortCinematicComboNoWeapon += Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteShortCinematicComboWeapon += Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboNoWeapon += Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboWeapon += Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboNoWeapon += Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboWeapon += Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon += Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboWeapon += Increment_HeavyComboWeaponCount;
        }
        else
        {
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteShortCinematicComboNoWeapon -= Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteShortCinematicComboWeapon -= Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboNoWeapon -= Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteProjectileComboWeapon -= Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboNoWeapon -= Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteCinematicBiteComboWeapon -= Increment_HeavyComboWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboNoWeapon -= Increment_HeavyComboNoWeaponCount;
            SecObjMgr.Player1InGameEvtMgr.m_ExecuteKnockDownComboWeapon -= Increment_HeavyComboWeaponCount;
        }
    }

    public override void CheckForObjectiveConditionCompletion()
    {
        base.CheckForObjectiveConditionCompletion();

        // Any other category ID has no case here, so for it this check never sets the condition.
        switch (m_eSecObjectiveCatID)
        {
            case eSecondaryObjectiveCategoryID.COUNT_HEAVY_COMBOS_X:
                // Armed and unarmed executions are added together: with IntParam 3, two unarmed
                // projectile combos and one armed knock-down give 3 and pass.
                if (m_heavyComboNoWeaponCount + m_heavyComboWeaponCount >= IntParam)
                {
                    // Logged as soon as the count is reached, before the zombie and weapon
                    // conditions are checked, so it also appears when those fail.
                    Debug.Log("COUNT_HEAVY_COMBOS_X completed");
                    if (CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
                    {
                        // Setting this stops the increment methods from re-checking, while the
                        // counters keep rising after success.
                        m_bIsConditionAchievedThisAttempt = true;
                        CheckForFirstTimeObjectiveCompletion();
                    }
                }
                break;
        }
    }
    //end CheckForObjectiveConditionCompletion

    public override void CheckForFirstTimeObjectiveCompletion()
    {
        // The flag read next is examined after the base call, so the base's value decides the
        // reward.
        base.CheckForFirstTimeObjectiveCompletion();

        if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            // The reward is calculated here only for objectives without a fight-end condition.
            SecObjMgr.CalculateRewardNoConditionObjectives(this);
        }
    }
    //end CheckForFirstTimeObjectiveCompletion
    #endregion

    #region custom_functions
    void Increment_HeavyComboNoWeaponCount()
    {
        m_heavyComboNoWeaponCount++;

        // Skipped after success this attempt or when a fight-end condition exists, though the
        // count has already gone up.
        if (m_bIsConditionAchievedThisAttempt == false && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            CheckForObjectiveConditionCompletion();
        }
    }
    //end Increment_HeavyComboNoWeaponCount

    void Increment_HeavyComboWeaponCount()
    {
        m_heavyComboWeaponCount++;

        // Same guard as the unarmed counter: the armed count rises even when the check is skipped.
        if (m_bIsConditionAchievedThisAttempt == false && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            CheckForObjectiveConditionCompletion();
        }
    }
    //end Increment_HeavyComboWeaponCount
    #endregion   
}
//end class SecObjCatCountHeavyComboAttacksX
