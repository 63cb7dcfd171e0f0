using System;
using System.Collections.Generic;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The league map: one UILeagueHandler per league with its fight icons. On entry it unlocks the
/// fights (and the league) the player has earned, playing the league unlock sequence when a new
/// league opens; it pans the map, and a tap on an open fight offers that fight.
/// </summary>
public class LeagueSelectionScreen : MonoBehaviour
{
	/// <summary>
	/// The leagues in LeagueManager order; the fight icons of each are in the order of the league's
	/// fights, grind fights and wrangler fights.
	/// </summary>
	[SerializeField]
	private UILeagueHandler[] m_leagues;

	[SerializeField]
	private LeagueUnlockAnimController m_leagueUnlockAnim;

	[SerializeField]
	private AudioPlaylistController m_audioController;

	/// <summary>
	/// The map camera; its local x is the map's scroll value.
	/// </summary>
	[SerializeField]
	private Transform m_panRoot;

	/// <summary>
	/// Panning speed in scroll units per second.
	/// </summary>
	[SerializeField]
	private float m_panSpeed = 1500f;

	private LeagueSelectionHandler m_uiManager;

	private int m_currentLeagueIndex;

	private bool m_panDirection = true;

	private bool m_isPanning;

	private float m_panTo;

	#region Properties
	/// <summary>
	/// The screen's controller in the menu machine.
	/// </summary>
	public LeagueSelectionHandler UIManager
	{
		get { return m_uiManager; }
	}

	/// <summary>
	/// The menu music, switched to the league playlist while the map is shown.
	/// </summary>
	public AudioPlaylistController AudioPLListController
	{
		get { return m_audioController; }
	}

	/// <summary>
	/// The league the map is on.
	/// </summary>
	public UILeagueHandler CurrentLeague
	{
		get { return m_leagues[m_currentLeagueIndex]; }
	}

	/// <summary>
	/// True pans the next StartAutoCamPanning forward to the league's end; false pans back to the
	/// league's scroll value. It returns to true after each pan.
	/// </summary>
	public bool PanDirection
	{
		set { m_panDirection = value; }
	}

	/// <summary>
	/// Called once when the current pan ends.
	/// </summary>
	public Action CallBackOnPanningDone { get; set; }

	private LeagueManager LeagueMgr
	{
		get { return (LeagueManager)GameManager.Instance.CurrentGameModeManager; }
	}
	#endregion

	/// <summary>
	/// Binds every league and fight icon to its data and shows their state.
	/// </summary>
	public void InitialiseScreen(LeagueSelectionHandler a_uiManager)
	{
		m_uiManager = a_uiManager;
		m_leagueUnlockAnim.UIController = a_uiManager.MenuUIController;
		for (int i = 0; i < m_leagues.Length; i++)
		{
			LeagueMode l_league = LeagueMgr.GetLeague(i);
			m_leagues[i].Index = i;
			m_leagues[i].Key = l_league.Key;
			m_leagues[i].CalculateBounds();
			BindFights(m_leagues[i].FightsInLeague, l_league.AllFights);
			BindFights(m_leagues[i].GrindFightsInLeague, l_league.GrindFights);
			BindFights(m_leagues[i].WranglerFightsInLeague, l_league.WranglerFights);
			RefreshLeague(m_leagues[i], l_league);
		}
	}

	/// <summary>
	/// Unlocks every fight the player has earned. When a league is ready to open, the map moves to
	/// it and plays the unlock sequence, whose sweep reveals the fights; otherwise the icons show
	/// the new state at once and the map moves to the current league's latest fight.
	/// </summary>
	public void StartFightsUnlocking()
	{
		// Read before any fight is unlocked: grind fights follow the regular fights that are
		// about to unlock.
		LeagueMode l_leagueToUnlock = LeagueMgr.GetLeaguesToUnlock();
		List<FightModeBase> l_fights = new List<FightModeBase>();
		foreach (LeagueMode l_league in LeagueMgr.ModeList)
		{
			l_fights.AddRange(l_league.GetGrindFightsToUnlock());
			l_fights.AddRange(l_league.GetFightsToUnlock());
		}
		l_fights.AddRange(LeagueMgr.GetWranglerFightsToUnlock());
		for (int i = 0; i < l_fights.Count; i++)
		{
			l_fights[i].IsLocked = false;
			l_fights[i].SaveFightStats();
		}

		if (l_leagueToUnlock != null && l_leagueToUnlock.Index < m_leagues.Length)
		{
			LeagueMgr.SetCurrentLeague(l_leagueToUnlock);
			m_currentLeagueIndex = l_leagueToUnlock.Index;
			SetPanPosition(CurrentLeague.StartScrollVal);
			m_leagueUnlockAnim.SetTotalFights(CurrentLeague, l_leagueToUnlock);
			m_leagueUnlockAnim.PlayLeagueUnlockAnim();
			return;
		}

		m_currentLeagueIndex = Mathf.Clamp(GameManager.Instance.CurrentGameMode.Index, 0, m_leagues.Length - 1);
		for (int i = 0; i < m_leagues.Length; i++)
		{
			RefreshLeague(m_leagues[i], LeagueMgr.GetLeague(i));
			RefreshFights(m_leagues[i]);
		}
		m_leagueUnlockAnim.HandleLeagueLockedUnlockedAndFinishCondition(CurrentLeague);
		FocusLatestFight(CurrentLeague);
	}

	/// <summary>
	/// Pans the map from where it is, forward to the current league's end or back to its scroll
	/// value (see PanDirection).
	/// </summary>
	public void StartAutoCamPanning()
	{
		m_panTo = m_panDirection ? CurrentLeague.EndScrollVal : CurrentLeague.ScrollVal;
		m_isPanning = true;
	}

	/// <summary>
	/// The unlock sequence is over: the league's new state is saved and its crown shown.
	/// </summary>
	public void OnUnlockLeagueOver()
	{
		LeagueMode l_league = LeagueMgr.GetLeague(CurrentLeague.Index);
		l_league.IsLocked = CurrentLeague.IsLocked;
		l_league.CanBeUnLocked = CurrentLeague.CanBeUnlocked;
		l_league.SaveStatus();
		RefreshLeague(CurrentLeague, l_league);
		m_leagueUnlockAnim.HandleLeagueLockedUnlockedAndFinishCondition(CurrentLeague);
	}

	/// <summary>
	/// Makes the tapped fight the current one and offers it in the fight-selection popup; Play
	/// there opens the pre-fight screen.
	/// </summary>
	public void OnFightClicked(FightInfo a_fightInfo)
	{
		if (LeagueUnlockAnimController.m_leagueUnlockIsOccuring)
		{
			return;
		}
		LeagueMode l_league = (LeagueMode)a_fightInfo.Fight.ParentMode;
		LeagueMgr.SetCurrentLeague(l_league);
		l_league.SetCurrentFight(a_fightInfo.Fight);
		l_league.OnFightSelected();
		GameManager.Instance.InitializeSecondaryObjectivesForFight();

		MainMenuUIController l_menu = m_uiManager.MenuUIController;
		FightSelectionPopup l_popup = (FightSelectionPopup)l_menu.PopupManager.CreatePop(StringIdentifier.POPUP_FIGHT_SELECTION, ePopupType.BYUSER, true);
		l_popup.PopulateScreen(l_menu);
		l_popup.RegisterPlayCallBack(OnPlayFight);
	}

	private void OnPlayFight()
	{
		m_uiManager.MenuUIController.StateMachine.ChangeState(eMenuStates.PRE_FIGHT);
	}

	private void Update()
	{
		if (!m_isPanning)
		{
			return;
		}
		float l_x = Mathf.MoveTowards(m_panRoot.localPosition.x, m_panTo, m_panSpeed * Time.deltaTime);
		SetPanPosition(l_x);
		if (l_x == m_panTo)
		{
			m_isPanning = false;
			m_panDirection = true;
			Action l_callBack = CallBackOnPanningDone;
			CallBackOnPanningDone = null;
			if (l_callBack != null)
			{
				l_callBack();
			}
		}
	}

	private void SetPanPosition(float a_x)
	{
		Vector3 l_position = m_panRoot.localPosition;
		l_position.x = a_x;
		m_panRoot.localPosition = l_position;
	}

	/// <summary>
	/// Icons beyond the fight list stay locked.
	/// </summary>
	private void BindFights(FightInfo[] a_icons, List<FightModeBase> a_fights)
	{
		for (int i = 0; i < a_icons.Length; i++)
		{
			a_icons[i].SetFight(i < a_fights.Count ? a_fights[i] : null, this);
		}
	}

	private void RefreshLeague(UILeagueHandler a_handler, LeagueMode a_league)
	{
		a_handler.IsLocked = a_league.IsLocked;
		a_handler.CanBeUnlocked = a_league.CanBeUnLocked;
		a_handler.IsFinished = a_league.IsFinished;
	}

	private void RefreshFights(UILeagueHandler a_handler)
	{
		RefreshIcons(a_handler.FightsInLeague);
		RefreshIcons(a_handler.GrindFightsInLeague);
		RefreshIcons(a_handler.WranglerFightsInLeague);
	}

	private void RefreshIcons(FightInfo[] a_icons)
	{
		for (int i = 0; i < a_icons.Length; i++)
		{
			a_icons[i].PopulateFight();
		}
	}

	/// <summary>
	/// Moves the map to the league's last open fight (UILeagueHandler.AdjustScrollVal decides the
	/// scroll value).
	/// </summary>
	private void FocusLatestFight(UILeagueHandler a_handler)
	{
		for (int i = a_handler.FightsInLeague.Length - 1; i >= 0; i--)
		{
			FightModeBase l_fight = a_handler.FightsInLeague[i].Fight;
			if (l_fight != null && !l_fight.IsLocked)
			{
				a_handler.AdjustScrollVal(a_handler.FightsInLeague[i]);
				break;
			}
		}
		SetPanPosition(a_handler.ScrollVal);
	}
}
