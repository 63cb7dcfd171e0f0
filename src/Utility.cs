using System;
using System.Globalization;
using UnityEngine;
using SecureData;

/// <summary>
/// Shared helpers: parsing of data-file values, debug output, the object hierarchy, the network
/// check, video playback and the class advantage rule.
/// </summary>
public static class Utility
{
	#region Parsing

	/// <summary>
	/// Parses an enum member by its exact name; an empty, unknown or numeric text gives the default.
	/// </summary>
	public static T ParseEnum<T>(T a_default, string a_value)
	{
		if (string.IsNullOrEmpty(a_value))
		{
			return a_default;
		}

		string l_name = a_value.Trim();
		if (Enum.IsDefined(typeof(T), l_name))
		{
			return (T)Enum.Parse(typeof(T), l_name);
		}
		return a_default;
	}

	/// <summary>
	/// Parses an int; an empty or non-numeric text gives the default.
	/// </summary>
	public static int ParseStrToInt(string a_value, int a_default = 0)
	{
		int l_result;
		if (a_value != null && int.TryParse(a_value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l_result))
		{
			return l_result;
		}
		return a_default;
	}

	/// <summary>
	/// Parses a float written with a '.' decimal point; an empty or non-numeric text gives the default.
	/// </summary>
	public static float ParseStrToFloat(string a_value, float a_default)
	{
		float l_result;
		if (a_value != null && float.TryParse(a_value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out l_result))
		{
			return l_result;
		}
		return a_default;
	}

	/// <summary>
	/// True for "true", "1", "y" or "yes" in any case; anything else is false.
	/// </summary>
	public static bool ParseStrToBool(string a_value)
	{
		if (a_value == null)
		{
			return false;
		}

		string l_value = a_value.Trim().ToLowerInvariant();
		return l_value == "true" || l_value == StringIdentifier.YES || l_value == "y" || l_value == "yes";
	}

	/// <summary>
	/// Capitalises the first letter of each word and lowers the rest: "FIRE AXE" gives "Fire Axe".
	/// </summary>
	public static string ToCamelCase(string a_text)
	{
		if (string.IsNullOrEmpty(a_text))
		{
			return a_text;
		}

		char[] l_chars = a_text.ToLowerInvariant().ToCharArray();
		for (int i = 0; i < l_chars.Length; i++)
		{
			if (i == 0 || char.IsWhiteSpace(l_chars[i - 1]))
			{
				l_chars[i] = char.ToUpperInvariant(l_chars[i]);
			}
		}
		return new string(l_chars);
	}

	#endregion

	#region Debug

	/// <summary>
	/// Writes a debug line to the log.
	/// </summary>
	public static void PrintDebugMsg(string a_message)
	{
		Debug.Log(a_message);
	}

	#endregion

	#region Hierarchy

	/// <summary>
	/// Parents an object under another, at its origin with unit scale and on the parent's layer.
	/// </summary>
	public static void AddChildObject(GameObject a_parent, GameObject a_child)
	{
		a_child.transform.parent = a_parent.transform;
		a_child.transform.localPosition = Vector3.zero;
		a_child.transform.localScale = Vector3.one;
		a_child.layer = a_parent.layer;
	}

	/// <summary>
	/// Destroys every child of the transform.
	/// </summary>
	public static void DeleteChildObject(Transform a_parent)
	{
		for (int i = a_parent.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(a_parent.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Finds a transform by name among the descendants of the given one, depth first; null if none.
	/// </summary>
	public static Transform FindTransform(Transform a_parent, string a_name)
	{
		for (int i = 0; i < a_parent.childCount; i++)
		{
			Transform l_child = a_parent.GetChild(i);
			if (l_child.name == a_name)
			{
				return l_child;
			}

			Transform l_found = FindTransform(l_child, a_name);
			if (l_found != null)
			{
				return l_found;
			}
		}
		return null;
	}

	/// <summary>
	/// Puts the object and all its descendants on the layer.
	/// </summary>
	public static void SetLayerRecursively(GameObject a_object, int a_layer)
	{
		a_object.layer = a_layer;
		for (int i = 0; i < a_object.transform.childCount; i++)
		{
			SetLayerRecursively(a_object.transform.GetChild(i).gameObject, a_layer);
		}
	}

	#endregion

	#region Device

	/// <summary>
	/// Whether the device has a network connection.
	/// </summary>
	public static bool CheckInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Plays a full-screen video by name through the native video player, which draws its own
	/// controls whatever control mode is asked for.
	/// </summary>
	public static void OnVideoPreview(string a_videoName, FullScreenMovieControlMode a_controlMode = FullScreenMovieControlMode.Full)
	{
		NativeVideo.Instance.PlayVideo(a_videoName);
	}

	#endregion

	#region Rules

	/// <summary>
	/// The class rule of the fights: BRUTE beats MAULER, MAULER beats STALKER and STALKER beats
	/// BRUTE. Returns how the first class stands against the second; any other pair is neutral.
	/// </summary>
	public static eClassAdvantageType IsClassAdvantage(eZombieType a_type, eZombieType a_opponentType)
	{
		if (BeatsClass(a_type, a_opponentType))
		{
			return eClassAdvantageType.ADVANTAGE;
		}
		if (BeatsClass(a_opponentType, a_type))
		{
			return eClassAdvantageType.DIS_ADVANTAGE;
		}
		return eClassAdvantageType.NUTRAL;
	}

	private static bool BeatsClass(eZombieType a_type, eZombieType a_other)
	{
		return (a_type == eZombieType.BRUTE && a_other == eZombieType.MAULER)
			|| (a_type == eZombieType.MAULER && a_other == eZombieType.STALKER)
			|| (a_type == eZombieType.STALKER && a_other == eZombieType.BRUTE);
	}

	#endregion
}
