/*
 * Saves and reloads which upgrade a special move has, storing the upgrade's key as a string
 * through DataUtility under a storage key built from the move's own key.
 */
using UnityEngine;
using System;
using SecureData;


[System.Serializable]
public class SpecialDataManager : DataHandlerBase
{
    SpecialMove m_special;
    string m_currentUpgrade;

    public SpecialDataManager(SpecialMove a_special)
    {
        m_special = a_special;
        m_currentUpgrade = m_special.Key + "_currentUpgrade";
    }

    ~SpecialDataManager()
    {
    }


    public void SaveCurrentUpgrade()
    {
        DataUtility.SetString(m_currentUpgrade, m_special.CurrentUpgrade.Key);
    }

    public string GetCurrentUpgrade()
    {
        // Returns "NULL" when nothing has been saved for this move.
        return DataUtility.GetString(m_currentUpgrade, "NULL");
    }
}
