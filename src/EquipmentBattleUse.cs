/*
 * Concrete battle use for an Equipment parent; it hands the equipment to BattleUseBase as its
 * parent and adds no behaviour.
 */
using UnityEngine;
using System;
using SecureData;
using SecureDataConstants;
using QuickStats;

[System.Serializable]
public class EquipmentBattleUse : BattleUseBase
{
    #region Constructors
    public EquipmentBattleUse(Equipment a_armorRef)
        : base(a_armorRef)
    {
    }
    #endregion
    #region Destructor
    ~EquipmentBattleUse()
    {
    }
    #endregion
}
