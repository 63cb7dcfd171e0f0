using System;
using UnityEngine;

/// <summary>
/// The game's asset loader: every asset is loaded from Resources by its path.
/// </summary>
public static class AssetBundles
{
	/// <summary>
	/// Loads an asset by path, of the given type when one is given; null when there is none.
	/// </summary>
	public static UnityEngine.Object LoadResource(string a_path, Type a_type = null)
	{
		if (a_type == null)
		{
			return Resources.Load(a_path);
		}
		return Resources.Load(a_path, a_type);
	}
}
