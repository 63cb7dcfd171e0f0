/// <summary>
/// Settings screen sections; MAX is 5, the section count.
/// </summary>
public enum eSettingStates
{
	SETTINGS,
	HELP,
	LANGUAGE,
	ABOUT,
	DEV_SUPPORT,
	MAX
}
