using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zombie tint palette, read from "CharacterTint/CharTintInfo": one "r,g,b,a" colour (0-255)
/// a line, '#' lines skipped. A colour is picked by its index, such as an opponent's ColorIndex.
/// </summary>
public class CharTintInfo
{
	private List<Color> m_tints = new List<Color>();

	/// <summary>
	/// Reads the palette.
	/// </summary>
	public void Initialize()
	{
		m_tints.Clear();
		foreach (string[] l_parts in TextReaderBase.ReadRows(StringIdentifier.PATH_COLOR_TINT + "CharTintInfo"))
		{
			if (l_parts.Length < 4)
			{
				continue;
			}

			m_tints.Add(new Color(Utility.ParseStrToInt(l_parts[0], 255) / 255f,
			                      Utility.ParseStrToInt(l_parts[1], 255) / 255f,
			                      Utility.ParseStrToInt(l_parts[2], 255) / 255f,
			                      Utility.ParseStrToInt(l_parts[3], 255) / 255f));
		}
	}
}
