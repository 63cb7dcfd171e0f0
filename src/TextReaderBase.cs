using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SecureData;

/// <summary>
/// Base of the text data readers (csv/txt). The whole file is read once, at construction, from
/// the game's Resources (or, when a_shouldCheckResource is false, from under
/// Application.persistentDataPath); subclasses split FileData themselves.
/// </summary>
public abstract class TextReaderBase
{
	private string m_fileData;

	/// <summary>
	/// Reads "&lt;filePath&gt;&lt;fileName&gt;" with the given extension.
	/// </summary>
	protected TextReaderBase(string a_filePath, string a_fileName, eFileExtension a_fileExt, eParserType a_parserType, bool a_shouldCheckResource)
	{
		m_fileData = ReadDataFile(a_filePath + a_fileName, a_fileExt.ToString(), a_shouldCheckResource);
	}

	/// <summary>
	/// The file's whole text; "" when the file is missing.
	/// </summary>
	public string FileData
	{
		get { return m_fileData; }
	}

	/// <summary>
	/// Reads a data file: from Resources by its path without extension, or from
	/// Application.persistentDataPath by its path with the extension. "" when it is missing.
	/// </summary>
	public static string ReadDataFile(string a_path, string a_extension, bool a_fromResources)
	{
		if (a_fromResources)
		{
			TextAsset l_asset = Resources.Load(a_path) as TextAsset;
			if (l_asset != null)
			{
				return l_asset.text;
			}
		}
		else
		{
			string l_filePath = Path.Combine(Application.persistentDataPath, a_path + "." + a_extension);
			if (File.Exists(l_filePath))
			{
				return File.ReadAllText(l_filePath);
			}
		}

		Debug.LogError("Data file not found: " + a_path);
		return string.Empty;
	}

	/// <summary>
	/// The lines of the Resources text file at a_path, each split on ',' with its cells trimmed;
	/// blank and '#' lines left out. None when the file is missing.
	/// </summary>
	public static List<string[]> ReadRows(string a_path)
	{
		List<string[]> l_rows = new List<string[]>();
		foreach (string l_line in ReadDataFile(a_path, "txt", true).Split('\n'))
		{
			string l_trimmed = l_line.Trim();
			if (l_trimmed == string.Empty || l_trimmed.StartsWith("#"))
			{
				continue;
			}

			string[] l_cells = l_trimmed.Split(',');
			for (int i = 0; i < l_cells.Length; i++)
			{
				l_cells[i] = l_cells[i].Trim();
			}
			l_rows.Add(l_cells);
		}
		return l_rows;
	}
}
