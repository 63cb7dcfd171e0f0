using SecureData;

/// <summary>
/// Constants the screens share.
/// </summary>
public class GenericConstants
{
	/// <summary>
	/// The menu states as the home screen names them; each has the value of the eMenuStates member it
	/// means, so the menu machine takes either.
	/// </summary>
	public enum eGameStates
	{
		NONE = (int)eMenuStates.NONE,
		GACHA = (int)eMenuStates.GATCHA_SCREEN,
		REDEEM = (int)eMenuStates.REDEEM
	}
}
