using RG.POPUP;
using UnityEngine;

/// <summary>
/// Asks whether to leave the game (the back key on the home screen). Yes quits; No closes the
/// popup.
/// </summary>
public class ExitConfirmationPopupController : PopUp
{
	/// <summary>
	/// Quits the application; the game saves on quit.
	/// </summary>
	public void OnYesClicked()
	{
		Close();
		Application.Quit();
	}

	public void OnNoClicked()
	{
		Close();
	}
}
