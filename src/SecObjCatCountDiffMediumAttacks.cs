/*
 * Records which distinct attack animations player 1 performs in an attempt, and completes the
 * objective when enough different medium combos of one kind, unarmed or armed, have been seen.
 * InitializeCounts fills a dictionary with one false flag per attack state, and RegisterCallBacks
 * connects CheckForUniqueAttack to player 1's individual-attack event. Every event marks its state
 * as seen. While the objective is still unmet and has no fight-end condition, the event also calls
 * CheckForObjectiveConditionCompletion, which sets m_bIsConditionAchievedThisAttempt and moves on
 * to the first-time reward check when a group reaches IntParam. The dictionary only exists after
 * InitializeCounts, so that call has to come before registration delivers any attack.
 */
using UnityEngine;

using System;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Collections.Generic;

using MEC;
using Lean;
using Prime31;

using Custom.UFE;

public class SecObjCatCountDiffMediumAttacks : SecondaryObjective
{
    //secondary objective specific member variables
    Dictionary<eAnimationMovesState, bool> m_DictUniqueAttackMonitor;

    #region constructor-destructors
    /// <summary>
    /// Hands the category ID to the base class; no flags exist until InitializeCounts builds them.
    /// </summary>
    public SecObjCatCountDiffMediumAttacks(eSecondaryObjectiveCategoryID _eSecObjCatID)
        : base(_eSecObjCatID)
    { }
    //end constructor

    ~SecObjCatCountDiffMediumAttacks()
    {
        // Finalizer only: clears the dictionary field when the object is collected, while event
        // removal happens through RegisterCallBacks(false).
        m_DictUniqueAttackMonitor = null;
    }
    //end destructor
    #endregion

    #region override_functions
    public override void InitializeCounts()
    {
        // Resetting the base counts before rebuilding means a new attempt never inherits flags
        // from the previous one.
        base.InitializeCounts();

        // A fresh dictionary replaces the old one rather than clearing it; every key below is
        // distinct, and Add would throw if one were repeated.
        m_DictUniqueAttackMonitor = new Dictionary<eAnimationMovesState, bool>();
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_1, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_1_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_2, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_2_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_3, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_3_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_4, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_4_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_5, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_5_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_6, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.basicAttack_6_weapon, false);
        // Combos 1 to 4 with comboAttack_9 form the unarmed medium group, and their weapon
        // versions form the armed one; the check selects them by enum value, so their order in
        // this list does not matter.
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_5_ShortCinematic_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_6_Projectile_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_7_CinematicBite_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_8_KnockDown_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_9_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_10_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_11_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_12_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_13_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_14_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_noweapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp1_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_noweapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp2_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_noweapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.sp3_weapon, false);
    }
    //end InitializeCounts

    public override void RegisterCallBacks(bool _bRegister)
    {
        // The base class handles its own subscriptions before this one is added or removed.
        base.RegisterCallBacks(_bRegister);

        if (_bRegister)
        {
            // Only player 1's individual-attack event feeds this objective, and it must be removed
            // with the same method, as the else branch does, once the objective stops listening.
            SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForUniqueAttack;
        }
        else
        {
            SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForUniqueAttack;
        }
    }

    public override void CheckForObjectiveConditionCompletion()
    {
        // Each group is counted on its own: true flags for keys whose enum value lies between
        // comboAttack_1 and comboAttack_4, or between their weapon forms, plus the matching
        // comboAttack_9 key. Repeats add nothing, so with IntParam 2, four armed comboAttack_2
        // hits still count 1. An IntParam of 0 or less is met by a count of 0.
        base.CheckForObjectiveConditionCompletion();

        // medium attacks = combos 1 to 4, with weapon = their weapon versions
        if (m_DictUniqueAttackMonitor.Count(d => ((d.Key >= eAnimationMovesState.comboAttack_1 && d.Key <= eAnimationMovesState.comboAttack_4) || d.Key == eAnimationMovesState.comboAttack_9) && d.Value == true) >= IntParam ||
            m_DictUniqueAttackMonitor.Count(d => ((d.Key >= eAnimationMovesState.comboAttack_1_weapon && d.Key <= eAnimationMovesState.comboAttack_4_weapon) || d.Key == eAnimationMovesState.comboAttack_9_weapon) && d.Value == true) >= IntParam )

        {
            // comboAttack_9 counts toward the unarmed group and comboAttack_9_weapon toward the
            // armed group, whatever their enum values. With IntParam 3, two unarmed medium attacks
            // plus comboAttack_9 reach 3, and so do two armed ones plus comboAttack_9_weapon.
            if (CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
            {
                // Setting this before the reward check makes CheckForUniqueAttack skip later
                // completion checks this attempt, while flags keep recording.
                m_bIsConditionAchievedThisAttempt = true;
                // Reached only when the zombie and weapon conditions also hold; if either fails,
                // the flag stays false and the next recorded attack re-runs the whole check.
                CheckForFirstTimeObjectiveCompletion();
            }
        }
    }
    //end CheckForObjectiveConditionCompletion

    public override void CheckForFirstTimeObjectiveCompletion()
    {
        // m_bIsFirstTimeAchievedThisAttempt is read only after the base call, so its value as left
        // by the base decides whether a reward is calculated.
        base.CheckForFirstTimeObjectiveCompletion();

        if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            // The reward is computed immediately only for objectives with no fight-end condition.
            SecObjMgr.CalculateRewardNoConditionObjectives(this);
        }
    }
    //end CheckForFirstTimeObjectiveCompletion
    #endregion

    #region custom_functions
    void CheckForUniqueAttack(eAnimationMovesState a_AnimState)
    {
        // Assigning through the indexer adds the state as a new true key if InitializeCounts did
        // not list it, and marking an already-seen state again changes nothing.
        m_DictUniqueAttackMonitor[a_AnimState] = true;

        // With a fight-end condition, or after success this attempt, attacks are recorded without
        // evaluating completion.
        if (m_bIsConditionAchievedThisAttempt == false && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            CheckForObjectiveConditionCompletion();
        }
    }
    //end CheckForUniqueAttack
    #endregion   
}
//end class SecObjCatCountDiffMediumAttacks
