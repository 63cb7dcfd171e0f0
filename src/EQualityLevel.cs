/// <summary>
/// The device's graphics quality levels for the post-processing effects, lowest first.
/// </summary>
public enum EQualityLevel
{
	PP_LEVEL_LOW,
	PP_LEVEL_MED,
	PP_LEVEL_HIGH
}
