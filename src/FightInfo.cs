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
		if (m_fight != null)
		{
			CreateTypeIcon();
		}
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

	#region Fight type icon
	/// <summary>
	/// Makes the type icons (the icon's own copy of the map's icon prefabs).
	/// </summary>
	[SerializeField]
	private FightTypeIconController m_typeIcons;

	/// <summary>
	/// Where the type icon goes.
	/// </summary>
	[SerializeField]
	private GameObject m_typeIconRoot;

	/// <summary>
	/// Adds the fight's type icon: the league's boss, one zombie, a class (stamped while the player
	/// owns no zombie of it) or any zombie.
	/// </summary>
	private void CreateTypeIcon()
	{
		FightTypeIconController.eFightIconType l_type = FightTypeIconController.eFightIconType.AnythingGoes;
		bool l_isShowStamp = false;
		if (m_fight.FightType == eFightType.BOSS_FIGHT)
		{
			l_type = FightTypeIconController.eFightIconType.BossLeague1 + Mathf.Min(m_fight.ParentMode.Index, 3);
		}
		else if (m_fight.ZombieId != "NULL")
		{
			l_type = FightTypeIconController.eFightIconType.CharacterSpecific;
		}
		else if (m_fight.ZombieClass >= SecureData.eZombieType.BRUTE && m_fight.ZombieClass <= SecureData.eZombieType.STALKER)
		{
			// The class icons follow the eZombieType order.
			l_type = (FightTypeIconController.eFightIconType)m_fight.ZombieClass;
			l_isShowStamp = !SecureData.GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.IsZombieOwnedOfType(m_fight.ZombieClass);
		}
		m_typeIcons.CreateIcon(l_type, m_typeIconRoot, l_isShowStamp);
	}
	#endregion
}
