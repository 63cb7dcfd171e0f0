using SecureData;
using UnityEngine;

/// <summary>
/// The league selection screen's controller in the menu machine: it prepares the league map and
/// shows or hides the leagues' icons.
/// </summary>
public class LeagueSelectionHandler : UIControllerBase
{
	[SerializeField]
	private LeagueSelectionScreen m_leagueScreen;

	[SerializeField]
	private GameObject m_leagueIconsRoot;

	/// <summary>
	/// The league map.
	/// </summary>
	public LeagueSelectionScreen LeageScreen
	{
		get { return m_leagueScreen; }
	}

	/// <summary>
	/// The menu that holds this screen.
	/// </summary>
	public MainMenuUIController MenuUIController
	{
		get { return (MainMenuUIController)m_stateBase.MenuController; }
	}

	/// <summary>
	/// Builds the league map from the league data.
	/// </summary>
	public void InitialiseScreen()
	{
		m_leagueScreen.InitialiseScreen(this);
	}

	public void SetLeaguesIconsVisibility(bool a_isVisible)
	{
		m_leagueIconsRoot.SetActive(a_isVisible);
	}
}
