namespace SecureData
{
	/// <summary>
	/// The screens of the menu scene. The menu state machine keys its states by these values.
	/// NONE (0) means no screen. Names that the code uses for the same screen share its value:
	/// MAIN_MENU and MAIN_SCREEN are the home screen (redeem, reached only from home, returns to
	/// MAIN_MENU; the lab's Next enters the "main screen"), and RESULT_SCREEN and RESULT_NEW are the
	/// result screen the fight scene opens the menu on (LevelController sets RESULT). REDEEM is the
	/// redeem-code screen the home screen's redeem button opens.
	/// </summary>
	public enum eMenuStates
	{
		NONE,
		HOME_SCREEN,
		LEAGUE_SELECTION,
		PRE_FIGHT,
		LAB,
		IN_APP_PURCHASE_SERVER,
		GATCHA_SCREEN,
		RESULT,
		SUNSHINE_ANIM,
		ACHIEVEMENT_POPUP_SCREEN,
		SETTINGS,
		PLAYER_PROFILE,
		ACHIEVEMENTS,
		GACHA_INVENTORY,
		HANGOUT,
		STORE,
		REDEEM,
		MAIN_MENU = HOME_SCREEN,
		MAIN_SCREEN = HOME_SCREEN,
		RESULT_SCREEN = RESULT,
		RESULT_NEW = RESULT
	}
}
