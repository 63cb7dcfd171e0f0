using UnityEngine;

/// <summary>
/// A fight's icon on the league map. It shows whether the fight is locked, open or finished, and a
/// tap on an open fight asks the league screen to offer it.
/// </summary>
public class FightInfo : MonoBehaviour
{
	/// <summary>
	/// What kind of fight the icon stands for (a boss icon marks the league's boss).
	/// </summary>
	public eIconType m_myIconType;

	[SerializeField]
	private GameObject m_lockedIcon;

	[SerializeField]
	private GameObject m_openIcon;

	[SerializeField]
	private GameObject m_finishedIcon;

	private FightModeBase m_fight;

	private LeagueSelectionScreen m_leagueScreen;

	/// <summary>
	/// The fight this icon stands for.
	/// </summary>
	public FightModeBase Fight
	{
		get { return m_fight; }
	}

	/// <summary>
	/// Binds the icon to its fight and shows the fight's state.
	/// </summary>
	public void SetFight(FightModeBase a_fight, LeagueSelectionScreen a_leagueScreen)
	{
		m_fight = a_fight;
		m_leagueScreen = a_leagueScreen;
		UIEventListener.Get(gameObject).onClick = OnFightClicked;
		PopulateFight();
	}

	/// <summary>
	/// Shows the fight's state: locked, open, or finished.
	/// </summary>
	public void PopulateFight()
	{
		bool l_isLocked = m_fight == null || m_fight.IsLocked;
		bool l_isFinished = !l_isLocked && m_fight.IsFinished;
		m_lockedIcon.SetActive(l_isLocked);
		m_openIcon.SetActive(!l_isLocked && !l_isFinished);
		m_finishedIcon.SetActive(l_isFinished);
	}

	/// <summary>
	/// The unlock sweep reached this icon (called by name through an EventDelegate): it now shows
	/// the fight's current state.
	/// </summary>
	public void PopulateFightOnAnim()
	{
		PopulateFight();
	}

	private void OnFightClicked(GameObject a_obj)
	{
		if (m_fight != null && !m_fight.IsLocked)
		{
			m_leagueScreen.OnFightClicked(this);
		}
	}

	private void OnDestroy()
	{
		UIEventListener.Get(gameObject).onClick = null;
	}
}
