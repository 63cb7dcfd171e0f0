using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The prefs layer of the data handlers (FTUE, upgrade, battle-use, league flags). Every value
/// goes through ObscuredPrefs; DataSaveUtility.SaveAllPrefs writes them out.
/// </summary>
public static class DataUtility
{
	/// <summary>
	/// Returns the bool saved under the key, or the default.
	/// </summary>
	public static bool GetBool(string a_key, bool a_default)
	{
		return ObscuredPrefs.GetBool(a_key, a_default);
	}

	/// <summary>
	/// Saves a bool.
	/// </summary>
	public static void SetBool(string a_key, bool a_value)
	{
		ObscuredPrefs.SetBool(a_key, a_value);
	}

	/// <summary>
	/// Returns the int saved under the key, or the default.
	/// </summary>
	public static int GetInt(string a_key, int a_default)
	{
		return ObscuredPrefs.GetInt(a_key, a_default);
	}

	/// <summary>
	/// Saves an int.
	/// </summary>
	public static void SetInt(string a_key, int a_value)
	{
		ObscuredPrefs.SetInt(a_key, a_value);
	}

	/// <summary>
	/// Returns the string saved under the key, or the default.
	/// </summary>
	public static string GetString(string a_key, string a_default)
	{
		return ObscuredPrefs.GetString(a_key, a_default);
	}

	/// <summary>
	/// Saves a string.
	/// </summary>
	public static void SetString(string a_key, string a_value)
	{
		ObscuredPrefs.SetString(a_key, a_value);
	}
}
