/*
 * Tracks which distinct attack animations player 1 performs during an attempt, and completes the
 * objective once IntParam different heavy combos of one kind, unarmed or armed, have been seen.
 * InitializeCounts builds one flag per attack state, all false, and RegisterCallBacks hooks
 * CheckForUniqueAttack onto player 1's individual-attack event. Each event sets one flag and,
 * while the objective is unmet and has no fight-end condition, re-runs
 * CheckForObjectiveConditionCompletion. On success that method sets
 * m_bIsConditionAchievedThisAttempt and calls CheckForFirstTimeObjectiveCompletion, which asks
 * SecObjMgr for the reward. InitializeCounts has to run before any attack event arrives, since the
 * dictionary is created there.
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

public class SecObjCatCountDiffHeavyComboX : SecondaryObjective
{
    //secondary objective specific member variables
    Dictionary<eAnimationMovesState, bool> m_DictUniqueAttackMonitor;

    #region constructor-destructors
    /// <summary>
    /// Passes the category ID to SecondaryObjective; the flag dictionary stays null until
    /// InitializeCounts runs.
    /// </summary>
    public SecObjCatCountDiffHeavyComboX(eSecondaryObjectiveCategoryID _eSecObjCatID)
        : base(_eSecObjCatID)
    { }
    //end constructor

    ~SecObjCatCountDiffHeavyComboX()
    {
        // Runs only when the garbage collector finalizes the object, and it only drops the
        // dictionary reference; leaving the event is done through RegisterCallBacks(false), not
        // here.
        m_DictUniqueAttackMonitor = null;
    }
    //end destructor
    #endregion

    #region override_functions
    public override void InitializeCounts()
    {
        // Base counters are reset first, then the flag dictionary is rebuilt from scratch, so
        // every call starts an attempt with no attack seen.
        base.InitializeCounts();

        // Each state gets its own key, and Add throws on a duplicate key, so listing a state twice
        // here would fail the whole initialization.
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
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_1_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_2_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_3_weapon, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4, false);
        m_DictUniqueAttackMonitor.Add(eAnimationMovesState.comboAttack_4_weapon, false);
        // The heavy combos 5 to 8 and their weapon versions; the completion check finds them by
        // enum value range, not by their position in this list.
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
        // Base registration runs first, in both directions.
        base.RegisterCallBacks(_bRegister);

        if (_bRegister)
        {
            // Each subscription must be matched by a RegisterCallBacks(false) call, which removes
            // this same method from player 1's event.
            SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks += CheckForUniqueAttack;
        }
        else
        {
            SecObjMgr.Player1InGameEvtMgr.m_HandleIndividualAttacks -= CheckForUniqueAttack;
        }
    }

    public override void CheckForObjectiveConditionCompletion()
    {
        // After the base check, each group is counted separately: keys whose enum value lies
        // between comboAttack_5_ShortCinematic and comboAttack_8_KnockDown, or between their
        // weapon versions, and whose flag is true. Each seen attack counts once however often it
        // lands, so with IntParam 2, three knock-downs give 1, while one knock-down and one
        // projectile combo give 2. With IntParam at 0 or below, a count of 0 already passes.
        base.CheckForObjectiveConditionCompletion();

        // heavy attacks = combos 5 to 8, with weapon = their weapon versions
        if (m_DictUniqueAttackMonitor.Count(d => d.Key >= eAnimationMovesState.comboAttack_5_ShortCinematic && d.Key <= eAnimationMovesState.comboAttack_8_KnockDown && d.Value == true) >= IntParam ||
            m_DictUniqueAttackMonitor.Count(d => d.Key >= eAnimationMovesState.comboAttack_5_ShortCinematic_weapon && d.Key <= eAnimationMovesState.comboAttack_8_KnockDown_weapon && d.Value == true) >= IntParam )

        {
            // Reached only when one group alone holds IntParam flags. With IntParam 3, two unarmed
            // and two armed heavy attacks give 2 and 2, which do not pass.
            if (CheckForAdditionalZombieConditions() && CheckForAdditionalWeaponConditions())
            {
                // Set before the reward check so that CheckForUniqueAttack stops re-evaluating
                // later attacks in this attempt; flags keep being recorded.
                m_bIsConditionAchievedThisAttempt = true;
                // Called only after the zombie and weapon conditions also hold; a failure there
                // leaves the flag false, so the next attack event tries again.
                CheckForFirstTimeObjectiveCompletion();
            }
        }
    }
    //end CheckForObjectiveConditionCompletion

    public override void CheckForFirstTimeObjectiveCompletion()
    {
        // m_bIsFirstTimeAchievedThisAttempt is read after the base call, so any value the base
        // sets there decides the reward.
        base.CheckForFirstTimeObjectiveCompletion();

        if (m_bIsFirstTimeAchievedThisAttempt && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            // Only objectives without a fight-end condition are rewarded here, at the moment of
            // completion.
            SecObjMgr.CalculateRewardNoConditionObjectives(this);
        }
    }
    //end CheckForFirstTimeObjectiveCompletion
    #endregion

    #region custom_functions
    void CheckForUniqueAttack(eAnimationMovesState a_AnimState)
    {
        // The indexer sets the flag whether or not InitializeCounts listed the state: an unlisted
        // state is added as a new key, and a repeat of a seen attack leaves the flag true and no
        // count changes.
        m_DictUniqueAttackMonitor[a_AnimState] = true;

        // Once the objective is met this attempt, or when it has a fight-end condition, attacks
        // are still recorded but the completion check is skipped.
        if (m_bIsConditionAchievedThisAttempt == false && SecObjFightEndCondition == eSecObjFightEndCondition.NO_CONDITION)
        {
            CheckForObjectiveConditionCompletion();
        }
    }
    //end CheckForUniqueAttack
    #endregion   
}
//end class SecObjCatCountDiffHeavyComboX
