using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Upgrade definitions by key, kept as two parallel lists so an asset can store them. Enumerates in
/// the order they were added.
/// </summary>
[System.Serializable]
public class UpgradeDic : IEnumerable<KeyValuePair<string, UpgradeData>>
{
    public List<string> m_keys = new List<string>();
    public List<UpgradeData> m_values = new List<UpgradeData>();

    /// <summary>Adds one definition under its key.</summary>
    public void Add(string a_key, UpgradeData a_value)
    {
        m_keys.Add(a_key);
        m_values.Add(a_value);
    }

    public IEnumerator<KeyValuePair<string, UpgradeData>> GetEnumerator()
    {
        for (int i = 0; i < m_keys.Count; i++)
        {
            yield return new KeyValuePair<string, UpgradeData>(m_keys[i], m_values[i]);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
