using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's save store. Int, float, string and bool values are kept in memory and written as
/// plain text, one "key&lt;TAB&gt;value" a line, to the files named by StringIdentifier under
/// Application.persistentDataPath, with a backup copy in the DataBackup folder. The files are read
/// on first use; a file missing from the save folder is read from the backup.
/// </summary>
public class DataSaveUtility
{
	private static DataSaveUtility m_instance;

	private Dictionary<string, int> m_intData = new Dictionary<string, int>();
	private Dictionary<string, float> m_floatData = new Dictionary<string, float>();
	private Dictionary<string, string> m_stringData = new Dictionary<string, string>();
	private Dictionary<string, bool> m_boolData = new Dictionary<string, bool>();

	private DataSaveUtility()
	{
		LoadAllData();
	}

	/// <summary>
	/// The store, loaded from disk on first use.
	/// </summary>
	public static DataSaveUtility Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new DataSaveUtility();
			}
			return m_instance;
		}
	}

	#region Get_Set

	/// <summary>
	/// Whether a value of any type is stored under the key.
	/// </summary>
	public bool HasKey(string a_key)
	{
		return m_intData.ContainsKey(a_key) || m_floatData.ContainsKey(a_key) || m_stringData.ContainsKey(a_key) || m_boolData.ContainsKey(a_key);
	}

	/// <summary>
	/// Returns the int stored under the key, or the default.
	/// </summary>
	public int GetInt(string a_key, int a_default = 0)
	{
		int l_value;
		return m_intData.TryGetValue(a_key, out l_value) ? l_value : a_default;
	}

	/// <summary>
	/// Stores an int.
	/// </summary>
	public void SetInt(string a_key, int a_value)
	{
		m_intData[a_key] = a_value;
	}

	/// <summary>
	/// Returns the float stored under the key, or the default.
	/// </summary>
	public float GetFloat(string a_key, float a_default = 0f)
	{
		float l_value;
		return m_floatData.TryGetValue(a_key, out l_value) ? l_value : a_default;
	}

	/// <summary>
	/// Stores a float.
	/// </summary>
	public void SetFloat(string a_key, float a_value)
	{
		m_floatData[a_key] = a_value;
	}

	/// <summary>
	/// Returns the string stored under the key, or the default ("" unless given).
	/// </summary>
	public string GetString(string a_key, string a_default = "")
	{
		string l_value;
		return m_stringData.TryGetValue(a_key, out l_value) ? l_value : a_default;
	}

	/// <summary>
	/// Stores a string.
	/// </summary>
	public void SetString(string a_key, string a_value)
	{
		m_stringData[a_key] = a_value;
	}

	/// <summary>
	/// Returns the bool stored under the key, or the default.
	/// </summary>
	public bool GetBool(string a_key, bool a_default = false)
	{
		bool l_value;
		return m_boolData.TryGetValue(a_key, out l_value) ? l_value : a_default;
	}

	/// <summary>
	/// Stores a bool.
	/// </summary>
	public void SetBool(string a_key, bool a_value)
	{
		m_boolData[a_key] = a_value;
	}

	#endregion

	#region Write_Read

	/// <summary>
	/// Writes every value to the save files.
	/// </summary>
	public void WriteAllData()
	{
		WriteFiles(Application.persistentDataPath);
	}

	/// <summary>
	/// Writes every value to the save files and to the backup copy.
	/// </summary>
	public void WriteAllDataToFile()
	{
		WriteAllData();
		WriteFiles(Path.Combine(Application.persistentDataPath, StringIdentifier.DATA_BACKUP_DIRECTORY));
	}

	/// <summary>
	/// Saves the prefs kept apart from these files (the ObscuredPrefs used by DataUtility).
	/// </summary>
	public void SaveAllPrefs()
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}

	private void WriteFiles(string a_folder)
	{
		Directory.CreateDirectory(a_folder);
		WriteFile(a_folder, StringIdentifier.FILE_INT_SAVE, m_intData, a_value => a_value.ToString(CultureInfo.InvariantCulture));
		WriteFile(a_folder, StringIdentifier.FILE_FLOAT_SAVE, m_floatData, a_value => a_value.ToString("R", CultureInfo.InvariantCulture));
		WriteFile(a_folder, StringIdentifier.FILE_STRING_SAVE, m_stringData, a_value => a_value);
		WriteFile(a_folder, StringIdentifier.FILE_BOOL_SAVE, m_boolData, a_value => a_value ? "1" : "0");
	}

	private static void WriteFile<T>(string a_folder, string a_fileName, Dictionary<string, T> a_data, System.Func<T, string> a_toText)
	{
		StringBuilder l_text = new StringBuilder();
		foreach (KeyValuePair<string, T> l_pair in a_data)
		{
			l_text.Append(Escape(l_pair.Key)).Append('\t').Append(Escape(a_toText(l_pair.Value))).Append('\n');
		}
		File.WriteAllText(Path.Combine(a_folder, a_fileName), l_text.ToString());
	}

	private void LoadAllData()
	{
		ReadFile(StringIdentifier.FILE_INT_SAVE, m_intData, a_text => int.Parse(a_text, CultureInfo.InvariantCulture));
		ReadFile(StringIdentifier.FILE_FLOAT_SAVE, m_floatData, a_text => float.Parse(a_text, CultureInfo.InvariantCulture));
		ReadFile(StringIdentifier.FILE_STRING_SAVE, m_stringData, a_text => a_text);
		ReadFile(StringIdentifier.FILE_BOOL_SAVE, m_boolData, a_text => a_text == "1");
	}

	private static void ReadFile<T>(string a_fileName, Dictionary<string, T> a_data, System.Func<string, T> a_fromText)
	{
		string l_path = Path.Combine(Application.persistentDataPath, a_fileName);
		if (!File.Exists(l_path))
		{
			l_path = Path.Combine(Path.Combine(Application.persistentDataPath, StringIdentifier.DATA_BACKUP_DIRECTORY), a_fileName);
			if (!File.Exists(l_path))
			{
				return;
			}
		}

		foreach (string l_line in File.ReadAllLines(l_path))
		{
			int l_tab = l_line.IndexOf('\t');
			if (l_tab > 0)
			{
				a_data[Unescape(l_line.Substring(0, l_tab))] = a_fromText(Unescape(l_line.Substring(l_tab + 1)));
			}
		}
	}

	/// <summary>
	/// Keeps tabs and line breaks inside a key or value from splitting its line.
	/// </summary>
	private static string Escape(string a_text)
	{
		return a_text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	private static string Unescape(string a_text)
	{
		StringBuilder l_text = new StringBuilder(a_text.Length);
		for (int i = 0; i < a_text.Length; i++)
		{
			char l_char = a_text[i];
			if (l_char == '\\' && i + 1 < a_text.Length)
			{
				i++;
				l_char = a_text[i] == 't' ? '\t' : a_text[i] == 'n' ? '\n' : a_text[i] == 'r' ? '\r' : a_text[i];
			}
			l_text.Append(l_char);
		}
		return l_text.ToString();
	}

	#endregion
}
