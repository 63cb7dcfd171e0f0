using UnityEngine;

/// <summary>
/// The device's graphics quality, judged once from its screen: the post-processing level (an
/// EQualityLevel value; full HD screens and above are high, 1280 wide and above medium, smaller
/// ones low), and whether the effects may use buffers sized from the screen (full HD and above).
/// </summary>
public static class QualityLevel
{
	public static int m_iQualityLevel = (int)(Screen.width >= 1920 ? EQualityLevel.PP_LEVEL_HIGH
		: Screen.width >= 1280 ? EQualityLevel.PP_LEVEL_MED : EQualityLevel.PP_LEVEL_LOW);

	public static bool m_bVeryHighQuality = Screen.width >= 1920;
}
