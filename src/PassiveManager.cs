using System.Collections.Generic;

/// <summary>
/// The passive abilities of the game, read from StringIdentifier.PATH_PASSIVE_INFO +
/// "PassiveInfo" (one passive a line: key, type, percent). Zombies name theirs by key in the
/// zombie data.
/// </summary>
public class PassiveManager
{
    #region Variables
    const string m_passiveInfoFile = "PassiveInfo";
    Dictionary<string, BaseCharacterPassive> m_passives;
    #endregion

    #region Constructors
    public PassiveManager()
    {
        m_passives = new Dictionary<string, BaseCharacterPassive>();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Reads the passive data; it needs nothing of the running game.
    /// </summary>
    public void EditorInit()
    {
        m_passives.Clear();
        foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_PASSIVE_INFO + m_passiveInfoFile))
        {
            string l_key = l_values[0];
            m_passives[l_key] = new BaseCharacterPassive(l_key,
                                                         Utility.ParseEnum<ePassiveType>(ePassiveType.NONE, l_values[1]),
                                                         Utility.ParseStrToFloat(l_values[2], 0f));
        }
    }

    public bool IsKeyExists(string a_key)
    {
        return m_passives.ContainsKey(a_key);
    }

    /// <summary>A new passive of this key, or null.</summary>
    public BaseCharacterPassive GetPassiveForKey(string a_key)
    {
        BaseCharacterPassive l_passive;
        if (!m_passives.TryGetValue(a_key, out l_passive))
            return null;
        return new BaseCharacterPassive(l_passive.Key, l_passive.PassiveType, l_passive.Value);
    }
    #endregion
}
