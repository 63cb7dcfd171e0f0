/*
 * Keeps per-zombie lists of separation offsets in a ScriptableObject asset, keyed by the opposing
 * zombie, and looks up the offset for a given pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AutoMotionData : ScriptableObject
{
    public List<String> m_keys = null;
    [ SerializeField ]
    private List<ZombieMotionData> m_zombieData = null;

    public List<ZombieMotionData> ZombieData
    {
        get { return m_zombieData; }
        set { m_zombieData = value; }
    }

    /// <summary>
    /// Scans zombies in list order and, for each entry whose name matches, checks its offsets in
    /// order. Returns the first offset whose key equals the opponent, or 0 when no pair matches.
    /// </summary>
    public float GetSeperationValueForZombie( string _zombieKey, string _oppZombie )
    {
        foreach ( ZombieMotionData data in m_zombieData )
        {
            if ( data.m_Name == _zombieKey )
            {
                foreach ( OffsetData data2 in data.MotionData )
                {
                    if ( data2.m_zombieKey == _oppZombie )
                        return data2.m_offsetValue;
                }
            }
        }
        return 0;
    }
}

[ System.Serializable ]
public class ZombieMotionData
{
    public String m_Name = null;
    [ SerializeField ]
    private List<OffsetData> m_offsetData = null;

    public List<OffsetData> MotionData
    {
        get { return m_offsetData; }
        set { m_offsetData = value; }
    }
}
[ System.Serializable ]
public class OffsetData
{
    public string m_zombieKey;
    public float m_offsetValue;
    public OffsetData()
    {
    }
}
