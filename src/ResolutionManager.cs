using UnityEngine;

/// <summary>
/// Lowers the render resolution on devices whose quality is below medium, where the full screen
/// resolution costs too much.
/// </summary>
public static class ResolutionManager
{
	static bool m_isLowResolution;

	/// <summary>
	/// Halves the screen resolution, once, on a device below medium quality; others keep theirs.
	/// </summary>
	public static void SetLowResolution()
	{
		if (m_isLowResolution || QualityLevel.m_iQualityLevel >= (int)EQualityLevel.PP_LEVEL_MED)
		{
			return;
		}
		Screen.SetResolution(Screen.width / 2, Screen.height / 2, true);
		m_isLowResolution = true;
	}
}
