using RG.POPUP;
using UnityEngine;

/// <summary>
/// The game's side of the SDK object (12_SDK/SDK) that the ad managers report to once a rewarded
/// video has paid out: the menu's top bar shows the new coins, and a popup tells the reward.
/// </summary>
public static class SDkManager
{
	/// <summary>
	/// Shows the player's currencies again on the menu's top bar, when the menu is loaded.
	/// </summary>
	public static void UpDateHud()
	{
		MainMenuUIController l_menu = Object.FindObjectOfType(typeof(MainMenuUIController)) as MainMenuUIController;
		if (l_menu != null)
		{
			l_menu.UpdateTopBar();
		}
	}

	/// <summary>
	/// Opens the one-button message popup with the reward's title and description, through the
	/// scene's popup manager, when the scene has one.
	/// </summary>
	public static void ShowRewardPopUp(string a_title, string a_description)
	{
		GameObject l_popupManager = GameObject.Find("PopUpManager");
		if (l_popupManager != null)
		{
			PopUpMessageOneBtn l_popup = (PopUpMessageOneBtn)l_popupManager.GetComponent<PopUpManager>().CreatePop("PopUpMessageOneBtn", ePopupType.BYGAME, true);
			l_popup.SetTitle = a_title;
			l_popup.SetMessage = a_description;
		}
	}
}
