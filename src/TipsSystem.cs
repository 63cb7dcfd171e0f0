using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tips shown on the loading screen, in the store and for boosts. Each is a localization key,
/// read from "Tips/Tips": one "TIP_TYPE,KEY" a line, '#' lines skipped.
/// </summary>
public class TipsSystem
{
	private Dictionary<eTipType, List<string>> m_tips = new Dictionary<eTipType, List<string>>();

	/// <summary>
	/// Reads the tips file.
	/// </summary>
	public void Initialize()
	{
		m_tips.Clear();
		foreach (string[] l_parts in TextReaderBase.ReadRows(StringIdentifier.PATH_TIPS + "Tips"))
		{
			if (l_parts.Length < 2)
			{
				continue;
			}

			eTipType l_type = Utility.ParseEnum<eTipType>(eTipType.MAX, l_parts[0]);
			if (l_type != eTipType.MAX)
			{
				if (!m_tips.ContainsKey(l_type))
				{
					m_tips[l_type] = new List<string>();
				}
				m_tips[l_type].Add(l_parts[1]);
			}
		}
	}

	/// <summary>
	/// Returns the key of a tip picked at random among those of the given types; "" when there is
	/// none.
	/// </summary>
	public string GetTip(params eTipType[] a_types)
	{
		List<string> l_candidates = new List<string>();
		foreach (eTipType l_type in a_types)
		{
			List<string> l_tips;
			if (m_tips.TryGetValue(l_type, out l_tips))
			{
				l_candidates.AddRange(l_tips);
			}
		}

		if (l_candidates.Count == 0)
		{
			return string.Empty;
		}
		return l_candidates[Random.Range(0, l_candidates.Count)];
	}
}
