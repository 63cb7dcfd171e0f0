/*
 * Turns the text of a comma-separated objectives table into a dictionary of objective objects
 * keyed by their string ID. ReadAllSecondaryObjectives walks the lines held in FileData, which
 * comes from TextReaderBase. For each row it chooses the objective subclass from the category
 * column and fills the shared fields from fixed column positions. It then attaches the manager
 * held in SecObjMgr. That property has to be assigned before the read, because every objective
 * built gets whatever value it holds at that moment, or null if it was never set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class SecondaryObjectivesInfoReader : TextReaderBase
{

    #region OTHER_VARIABLES
    /// <summary>
    /// Backing field for SecObjMgr; the reader never creates one, only passes this reference on to
    /// each objective it builds.
    /// </summary>
    private SecondaryObjectivesManager m_SecObjMgr;
    #endregion

    #region ENUM
    /// <summary>
    /// Zero-based column positions within one row; each value is cast to int and used directly as
    /// an index into the split row. A row therefore needs at least 17 comma-separated fields
    /// (indices 0 to 16), or the read throws. Renumbering a member moves which field it reads.
    /// </summary>
    public enum eSecondaryObjParserConsts
    {
        SEC_OBJ_STR_COL                 = 0, // it will make following as the column number
        SEC_OBJ_CAT_COL                 = 1,
        FIGHT_END_COND_COL              = 2,
        FLOAT_PARAM_COL                 = 3,
        INT_PARAM_COL                   = 4,
        STRING_PARAM_COL                = 5,
        ZOMBIE_CLASS_ID_COL             = 6,
        ZOMBIE_ID_COL                   = 7,
        WEAPON_ID_COL                   = 8,
        WEAPON_UPGRADE_ID_COL           = 9,
        ARMOR_ID_COL                    = 10,
        ARMOR_UPGRADE_ID_COL            = 11,
        TEXT_KEY_ID_COL                 = 12,
        GOLD_REWARD_COL                 = 13,
        SILVER_REWARD_COL               = 14,
        XP_REWARD_COL                   = 15,
        STAR_REWARD_COL                 = 16,
    }
    #endregion

    /// <summary>
    /// Passes every argument straight to TextReaderBase, which supplies the FileData text that
    /// ReadAllSecondaryObjectives parses.
    /// </summary>
    public SecondaryObjectivesInfoReader(string a_filePath, string a_fileName, eFileExtension a_fileExt, SecureData.eParserType a_parserType, bool a_shouldCheckResource = true) : 
        base(a_filePath, a_fileName, a_fileExt, a_parserType, a_shouldCheckResource) { }

    #region PROPERTIES
    /// <summary>
    /// Must be assigned before ReadAllSecondaryObjectives runs, since the reader copies this value
    /// onto each objective at parse time.
    /// </summary>
    public SecondaryObjectivesManager SecObjMgr { get { return m_SecObjMgr; } set { m_SecObjMgr = value; } }
    #endregion

    ~SecondaryObjectivesInfoReader()
    {
    }

    /// <summary>
    /// Reads raw data from the text file and returns a dictionary of SecondaryObjective read from the text file.
    /// </summary>
    public Dictionary<string, SecondaryObjective> ReadAllSecondaryObjectives()
    {
        // Rows are collected here and returned only if every row parses; any exception partway
        // through leaves the caller with no dictionary at all.
        Dictionary<string, SecondaryObjective> tempDict = new Dictionary<string, SecondaryObjective>();
        string[] arrFileLines = FileData.Trim().Split('\n'); // trim to remove random spaces and \r character, because of the local PC end of line sequence.
        for (int i = 0; i < arrFileLines.Length; ++i)
        {
            // The trim runs before the check, so an indented line such as "  #note" still counts
            // as a comment.
            if (arrFileLines[i].Trim().StartsWith("#")) // ignore lines that are commented.
            {
                continue;
            }
            // Splitting is a plain comma split with no quoting, so no field can contain a comma.
            // Each field is trimmed again before use.
            string[] arrLineColumns = arrFileLines[i].Trim().Split(',');

            // A row whose ID or category is the literal text "NULL" is dropped without creating an
            // objective. The comparison is case-sensitive, so "null" is treated as real data.
            if (arrLineColumns[(int)eSecondaryObjParserConsts.SEC_OBJ_STR_COL].Trim() == "NULL" || arrLineColumns[(int)eSecondaryObjParserConsts.SEC_OBJ_CAT_COL].Trim() == "NULL")
            {
                continue;
            }

            SecondaryObjective tempSecObjective = new SecondaryObjective(eSecondaryObjectiveCategoryID.MAX); // just init.

            // MAX is passed as the first argument of the parse. Any value that reaches MAX, or any
            // other category not listed below, falls to the default branch.
            eSecondaryObjectiveCategoryID eCatID = Utility.ParseEnum<eSecondaryObjectiveCategoryID>(eSecondaryObjectiveCategoryID.MAX, arrLineColumns[(int)eSecondaryObjParserConsts.SEC_OBJ_CAT_COL].Trim());
            // Maps the category to the objective class that handles it. Categories that share a
            // class, such as COUNT_BLOCKS_X and DO_NOT_USE_BLOCKING, get the same type, and the
            // category value passed to the constructor is what tells them apart.
            switch (eCatID)
            {
                #region OBJECTIVES
                case eSecondaryObjectiveCategoryID.USE_WEAPON:
                case eSecondaryObjectiveCategoryID.USE_ARMOR:
                case eSecondaryObjectiveCategoryID.USE_ARMOR_NONE:
                case eSecondaryObjectiveCategoryID.USE_WEAPON_NONE:
                case eSecondaryObjectiveCategoryID.USE_WEAPON_ARMOR:
                case eSecondaryObjectiveCategoryID.USE_WEAPON_ARMOR_NONE:
                case eSecondaryObjectiveCategoryID.USE_ZOMBIE_CLASS_X:
                case eSecondaryObjectiveCategoryID.USE_ZOMBIE_X:
                    tempSecObjective = new SecObjCatZombieAndEquipment(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_BLOCKS_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_BLOCKING:
                    tempSecObjective = new SecObjCatBlocks(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_BITES_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_BITE:
                    tempSecObjective = new SecObjCatBites(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_PROJECTILES_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_PROJECTILE:
                    tempSecObjective = new SecObjCatProjectiles(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_KNOCKDOWNS_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_KNOCKDOWN:
                    tempSecObjective = new SecObjCatKnockDowns(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.DO_NOT_GET_KNOCKDOWN:
                    tempSecObjective = new SecObjCatDoNotGetKnockDown(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_MEDIUM_ATTACKS_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_MEDIUM_ATTACKS:
                    tempSecObjective = new SecObjCatMediumAttacks(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_TOTAL_CLASS_COMBOS_X:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_CLASS_COMBOS:
                    tempSecObjective = new SecObjCatClassComboAttacks(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_TOTAL_COMBOS_X:
                    tempSecObjective = new SecObjCatCountTotalCombosX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_DIFF_ATTACKS_X:
                    tempSecObjective = new SecObjCatCountDiffAttacksX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_CONSECUTIVE_HITS_X:
                    tempSecObjective = new SecObjCatCountConsecutiveHitsX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_DIFF_COMBO_X:
                    tempSecObjective = new SecObjCatCountDiffComboX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_DIFF_CLASS_COMBOS_X:
                    tempSecObjective = new SecObjCatCountDiffClassComboX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_DIFF_MEDIUM_COMBOS_X:
                    tempSecObjective = new SecObjCatCountDiffMediumAttacks(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_HEAVY_COMBOS_X:
                    tempSecObjective = new SecObjCatCountHeavyComboAttacksX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.COUNT_DIFF_HEAVY_COMBOS_X:
                    tempSecObjective = new SecObjCatCountDiffHeavyComboX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_ONLY_CLASS_COMBO_ATTACKS:
                    tempSecObjective = new SecObjCatPerformOnlyClassCombosX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_ZOMBIE_COMBO_X:
                    tempSecObjective = new SecObjCatPerformZombieComboX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.BLOCK_ALL_PROJECTILES:
                    tempSecObjective = new SecObjCatBlockAllProjectiles(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_BASIC_ATTACK_5:
                    tempSecObjective = new SecObjCatPerformBasicAttack5(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_SP:
                case eSecondaryObjectiveCategoryID.PERFORM_SP_X:
                case eSecondaryObjectiveCategoryID.PERFORM_SP1:
                case eSecondaryObjectiveCategoryID.PERFORM_SP1_X:
                case eSecondaryObjectiveCategoryID.PERFORM_SP2:
                case eSecondaryObjectiveCategoryID.PERFORM_SP2_X:
                case eSecondaryObjectiveCategoryID.PERFORM_SP3:
                case eSecondaryObjectiveCategoryID.PERFORM_SP3_X:
                case eSecondaryObjectiveCategoryID.PERFORM_RIP:
                    tempSecObjective = new SecObjCatPerformSpecial(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_ALL_SP:
                    tempSecObjective = new SecObjCatPerformAllSP(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_DIFF_SP_X:
                    tempSecObjective = new SecObjCatPerformDiffSPX(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.BLOCK_ALL_SPECIALS:
                    tempSecObjective = new SecObjCatBlockAllSpecials(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.USE_SPECIAL_BOOST:
                case eSecondaryObjectiveCategoryID.USE_HEALTH_BOOST:
                case eSecondaryObjectiveCategoryID.USE_INVINCIBILITY_BOOST:
                case eSecondaryObjectiveCategoryID.USE_DOUBLE_DAMAGE_BOOST:
                case eSecondaryObjectiveCategoryID.USE_REFLEXES_BOOST:
                case eSecondaryObjectiveCategoryID.USE_ORGAN_DONOR_BOOST:
                case eSecondaryObjectiveCategoryID.USE_BOOSTS_X:
                    tempSecObjective = new SecObjCatUseBoost(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SPECIAL:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP1:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP2:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_SP3:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_CINEMATIC_BITE:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_PROJECTILE_COMBO:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_KNOCKDOWN_OPPONENT:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_MEDIUM_ATTACK:
                case eSecondaryObjectiveCategoryID.FINISHING_MOVE_CLASS_COMBO:
                    tempSecObjective = new SecObjCatFinishingMoves(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_LEFT_SWIPES:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_DOWN_SWIPES:
                case eSecondaryObjectiveCategoryID.DO_NOT_USE_TAPS:
                case eSecondaryObjectiveCategoryID.USE_ONLY_RIGHT_SWIPES:
                    tempSecObjective = new SecObjCatAttackInputObjectives(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP1:
                case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP2:
                case eSecondaryObjectiveCategoryID.GUAGE_DO_NOT_FILL_SP3:
                    tempSecObjective = new SecObjCatSpGuageFilling(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PASSIVE_USE_HEALTHVENOM_X:
                case eSecondaryObjectiveCategoryID.PASSIVE_USE_RAGE_X:
                case eSecondaryObjectiveCategoryID.PASSIVE_USE_SPVENOM_X:
                    tempSecObjective = new SecObjCatPassiveAbilities(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG1_FULL:
                case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG2_FULL:
                case eSecondaryObjectiveCategoryID.WIN_CONDITION_BG3_FULL:
                    tempSecObjective = new SecObjCatWinConditionSPGuage(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_HEALTHVENOM_ACTIVE:
                case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_SPVENOM_ACTIVE:
                case eSecondaryObjectiveCategoryID.WINCONDITION_MY_PASSIVE_RAGE_ACTIVE:
                case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_HEALTHVENOM_ACTIVE:
                case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_SPVENOM_ACTIVE:
                case eSecondaryObjectiveCategoryID.WINCONDITION_OPP_PASSIVE_RAGE_ACTIVE:
                    tempSecObjective = new SecObjCatWinConditionPassiveActive(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP1_DAMAGE_X:
                case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP2_DAMAGE_X:
                case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP3_DAMAGE_X:
                case eSecondaryObjectiveCategoryID.PERFORM_QTE_SP_DAMAGE_MAX_X:
                    tempSecObjective = new SecObjCatSPDamageMax(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.PERFORM_TAUNT:
                    tempSecObjective = new SecObjCatTaunt(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.CHECK_CONTROL_LIST:
                    tempSecObjective = new SecObjCatCheckControlList(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.CHECK_CHALLENGES_LIST:
                    tempSecObjective = new SecObjCatCheckChallengesList(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.WIN_HEALTH_X:
                    tempSecObjective = new SecObjCatWinHealth(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.WIN_TIME_X:
                    tempSecObjective = new SecObjCatWinTime(eCatID);
                    break;
                case eSecondaryObjectiveCategoryID.WIN_FIGHT_X:
                    tempSecObjective = new SecObjCatWinFight(eCatID);
                    break;
                // An unlisted category still produces an entry, built as the base
                // SecondaryObjective. Its category is later overwritten with the parsed eCatID on
                // the SecondaryObjCatID line below, so the MAX passed here does not survive.
                default:
                    tempSecObjective = new SecondaryObjective(eSecondaryObjectiveCategoryID.MAX);
                    break;

                #endregion
            }

            // The trimmed ID becomes both the objective's identity and its dictionary key further
            // down.
            tempSecObjective.SecondaryObjStrID = arrLineColumns[(int)eSecondaryObjParserConsts.SEC_OBJ_STR_COL].Trim();

            // Set again after construction so every branch, including the default one, ends up
            // holding the parsed category.
            tempSecObjective.SecondaryObjCatID = eCatID;

            // COMPLETE is the first argument here, in the same way MAX is used for the category.
            tempSecObjective.SecObjFightEndCondition = Utility.ParseEnum<eSecObjFightEndCondition>(eSecObjFightEndCondition.COMPLETE, arrLineColumns[(int)eSecondaryObjParserConsts.FIGHT_END_COND_COL].Trim());

            // "NULL" is the marker for an unused numeric parameter. It is replaced by 10000 rather
            // than left at zero, so a threshold left blank in the table is not met by a zero
            // count.
            if (arrLineColumns[(int)eSecondaryObjParserConsts.FLOAT_PARAM_COL].Trim() != "NULL")
            {
                // Convert.ToSingle parses using the invariant culture's number format.
                tempSecObjective.FloatParam = Convert.ToSingle(arrLineColumns[(int)eSecondaryObjParserConsts.FLOAT_PARAM_COL].Trim(), CultureInfo.InvariantCulture);
            }
            else
            {
                // Example: a row with "NULL" in column 3 gives FloatParam 10000f, while "2.5"
                // gives 2.5f on any device locale.
                tempSecObjective.FloatParam = 10000; // defining a default unreachable max number
            }

            // Same NULL rule as the float column. Unlike that column, the integer conversion is
            // called without a culture argument, so it follows the current culture. A value that
            // is neither "NULL" nor an integer throws FormatException.
            if (arrLineColumns[(int)eSecondaryObjParserConsts.INT_PARAM_COL].Trim() != "NULL")
            {
                // Example: "5" gives IntParam 5 and "NULL" gives 10000. So COUNT_BLOCKS_X with
                // IntParam 5 carries the number 5, and one left NULL carries 10000.
                tempSecObjective.IntParam = Convert.ToInt32(arrLineColumns[(int)eSecondaryObjParserConsts.INT_PARAM_COL].Trim());
            } else
            {
                tempSecObjective.IntParam = 10000; // defining a default unreachable max number
            }

            // Column 5 is read as an animation move state, with LAST passed as the first argument.
            // The text is not stored as a string.
            tempSecObjective.AnimMoveParam = Utility.ParseEnum<Custom.UFE.eAnimationMovesState>(Custom.UFE.eAnimationMovesState.LAST, arrLineColumns[(int)eSecondaryObjParserConsts.STRING_PARAM_COL].Trim());

            // The zombie class column is parsed the same way, with MAX as the first argument.
            tempSecObjective.ZombieClass = Utility.ParseEnum<SecureData.eZombieType>(SecureData.eZombieType.MAX, arrLineColumns[(int)eSecondaryObjParserConsts.ZOMBIE_CLASS_ID_COL].Trim());

            // The ID columns from here on are copied as trimmed text with no NULL check. A "NULL"
            // cell is stored as the word "NULL", and it is left to the objective classes to
            // interpret it.
            tempSecObjective.ZombieStrID = arrLineColumns[(int)eSecondaryObjParserConsts.ZOMBIE_ID_COL].Trim();

            tempSecObjective.WeaponStrID = arrLineColumns[(int)eSecondaryObjParserConsts.WEAPON_ID_COL].Trim();

            tempSecObjective.WpUpgradeID = arrLineColumns[(int)eSecondaryObjParserConsts.WEAPON_UPGRADE_ID_COL].Trim();

            tempSecObjective.ArmorStrID = arrLineColumns[(int)eSecondaryObjParserConsts.ARMOR_ID_COL].Trim();

            tempSecObjective.ArmorUpgradeID = arrLineColumns[(int)eSecondaryObjParserConsts.ARMOR_UPGRADE_ID_COL].Trim();

            // Text key column, also stored verbatim.
            tempSecObjective.TextKeyID = arrLineColumns[(int)eSecondaryObjParserConsts.TEXT_KEY_ID_COL].Trim();

            // A fresh Reward is created for each row, and its fields are then overwritten one by
            // one from the four reward columns.
            tempSecObjective.SecObjRewardAvailable = new Reward(0,0,0,0);
            // The reward columns have no NULL handling, so each must hold an integer. Example:
            // "50" sets GoldCoins to 50, while "NULL" or an empty field throws FormatException and
            // stops the whole read.
            tempSecObjective.SecObjRewardAvailable.CurrencyReward.GoldCoins = Convert.ToInt32(arrLineColumns[(int)eSecondaryObjParserConsts.GOLD_REWARD_COL].Trim());
            tempSecObjective.SecObjRewardAvailable.CurrencyReward.SilverCoins = Convert.ToInt32(arrLineColumns[(int)eSecondaryObjParserConsts.SILVER_REWARD_COL].Trim());
            tempSecObjective.SecObjRewardAvailable.XpReward = Convert.ToInt32(arrLineColumns[(int)eSecondaryObjParserConsts.XP_REWARD_COL].Trim());
            tempSecObjective.SecObjRewardAvailable.StarReward = Convert.ToInt32(arrLineColumns[(int)eSecondaryObjParserConsts.STAR_REWARD_COL].Trim());


            // Copies the reader's current manager reference onto the objective; if SecObjMgr was
            // never assigned this is null.
            tempSecObjective.SecObjMgr = SecObjMgr;

            // Dictionary.Add throws ArgumentException when two rows share an ID, so IDs in the
            // table must be unique among rows that are not skipped.
            tempDict.Add(tempSecObjective.SecondaryObjStrID, tempSecObjective);
        }

        // Holds one entry per row that was neither a comment nor marked NULL in column 0 or 1; a
        // file containing only such rows yields an empty dictionary.
        return tempDict;
    }

}
