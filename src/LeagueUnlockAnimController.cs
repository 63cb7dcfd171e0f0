/*
 * Runs the league unlock sequence. SetTotalFights must come first. It gathers the league's fights,
 * sorts them left to right, hooks the league animation's end callback, adds a full-screen input
 * blocker and queues one staggered event per fight. PlayLeagueUnlockAnim then plays the league
 * animation. When it ends, the league is marked unlocked, the fight events fire in order and
 * camera panning is scheduled. When the fight animation ends, the localized messages are shown one
 * by one in the popup. The last one pans the camera back and calls OnDone, which clears the shared
 * static flag, the event list and the blocker.
 */
using UnityEngine;
using SecureData;
using System.Collections.Generic;

public class LeagueUnlockAnimController : MonoBehaviour
{	
	[SerializeField]
	private float m_timeToUnlockFights = 2f;// the time required for unlocking all fights in seconds

	[SerializeField]
	private LeagueUnlockMsgController m_leagueUnlockMsg;

	[SerializeField]
	private AnimationsCustom m_leagueUnlockAnim;
	
	[SerializeField]
	private AnimationsCustom m_fightUnlockAnim;
	
	[SerializeField]
	public LeagueSelectionScreen m_leagueScreen;
	
	[SerializeField]
	private GameObject m_labLeagueLocked;

	[SerializeField]
	private GameObject m_corwnIconBtnGo;

	[SerializeField]
	private CallToAction m_crownCTA;
	
	[SerializeField]
	public string[] m_formattedText;
	
	/// <summary>
	/// Set in AddFightUnlockMechanism. It also sets the camera pan delay in OnLeagueAnimOver.
	/// </summary>
	private float m_timeForEachFight;
	
	private List<FightInfo> m_totalFights;
	
	[SerializeField]
	private Vector3 m_labLockedposition;

	private LeagueMode m_currentLeague;

	/// <summary>
	/// Static, so it is shared by all instances. It is true from PlayLeagueUnlockAnim until OnDone.
	/// </summary>
	public static bool m_leagueUnlockIsOccuring=false;

	private MainMenuUIController m_menuUIController;

	private BoxCollider m_collider;

	private UIWidget m_widget;

	public MainMenuUIController UIController{
		set{m_menuUIController = value;}}

	public MyDelegates.DelegateVoid CallBackToFtueStarAnim { get; set; }

	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	#region Major Methods

	private void OnDone()
	{
		// Clearing the list matters because AddFightUnlockMechanism only creates a new list when
		// it is null. Without this, a later run would append to the old events.
		m_leagueUnlockIsOccuring = false;

		if(m_fightUnlockAnim.TweenAnimList != null)
		{
			for(int i=0; i<m_fightUnlockAnim.TweenAnimList.Count; i++)
			{
				m_fightUnlockAnim.TweenAnimList[i] = null;
			}
			m_fightUnlockAnim.TweenAnimList = null;
		}

		m_formattedText = null;

		RemoceCollider ();
	}
	
	public void SetTotalFights(UILeagueHandler a_leagueHandler, LeagueMode a_currentLeague)
	{
		m_currentLeague = a_currentLeague;
		int totalFight = a_leagueHandler.FightsInLeague.Length + a_leagueHandler.GrindFightsInLeague.Length + a_leagueHandler.WranglerFightsInLeague.Length;
		m_totalFights = new List<FightInfo>();
		
		for(int i=0; i< a_leagueHandler.FightsInLeague.Length; i++)
		{
			m_totalFights.Add (a_leagueHandler.FightsInLeague[i]);
		}
		for(int j=0; j< a_leagueHandler.GrindFightsInLeague.Length; j++)
		{
			m_totalFights.Add (a_leagueHandler.GrindFightsInLeague[j]);
		}
		for(int k=0; k< a_leagueHandler.WranglerFightsInLeague.Length; k++)
		{
			m_totalFights.Add (a_leagueHandler.WranglerFightsInLeague[k]);
		}
		
		LeagueFightSorter obj = new LeagueFightSorter();
		// After sorting, list position matches screen order, so the staggered start times reveal
		// fights from left to right.
		m_totalFights.Sort(obj);
		
		// The league callback and the blocker are set before the fight events are queued. Both are
		// needed before PlayLeagueUnlockAnim.
		SetLeagueUnlock();
		AddFightUnlockMechanism();
	}
	
	private void SetLeagueUnlock()
	{
		m_leagueUnlockAnim.CallBackOnDone = OnLeagueAnimOver;
		AddCollider ();
	}
	
	/// <summary>
	/// Three outcomes. A locked league hides the crown and its call-to-action and shows the lock
	/// label. An unlocked, unfinished league hides the crown and stops the call-to-action. A
	/// finished league shows the crown and runs the call-to-action only while a reward is still
	/// unclaimed.
	/// </summary>
	public void HandleLeagueLockedUnlockedAndFinishCondition(UILeagueHandler a_currentLeagues)
	{
		if(a_currentLeagues != null)
		{
			if(a_currentLeagues.IsLocked)
			{
				m_corwnIconBtnGo.SetActive(false);

				m_crownCTA.gameObject.SetActive(false);

				m_labLeagueLocked.SetActive(true);

				m_crownCTA.StartCallToAction = false;
			}
			else
			{
				m_labLeagueLocked.SetActive(false);

				if(a_currentLeagues.IsFinished)
				{
					m_corwnIconBtnGo.SetActive(true);
					m_crownCTA.gameObject.SetActive(true);
					
					if(IsToPlatCTAOnCrownIcon(a_currentLeagues.Key)) 
					{
						// Starting only when the tween is not already running keeps repeated calls
						// from restarting it.
						if(!m_crownCTA.m_tweener.ISAnimationStart)
						{
							m_crownCTA.StartCallToAction=true;
						}
					}
					else
					{						
						if(m_crownCTA.m_tweener.ISAnimationStart)
						{
							// GetComponent returns the first CallToAction on the crown's object.
							// Disabling and re-enabling it makes Unity run its OnDisable and
							// OnEnable handlers, if it has them, after the flag is cleared.
							CallToAction blinkCTA = m_crownCTA.GetComponent<CallToAction>();
							m_crownCTA.StartCallToAction = false;
							
							if(blinkCTA!=null)
							{
								blinkCTA.enabled=false;
								blinkCTA.enabled=true;
							}
						}//if
					}//else
				}
				else
				{
					m_corwnIconBtnGo.SetActive(false);
					
					m_crownCTA.gameObject.SetActive(false);
					
					m_crownCTA.StartCallToAction=false;
				}
			}
		}
	}
		
	bool IsToPlatCTAOnCrownIcon(string a_leagueKey)
	{
		// The cast expects the current game mode manager to be a LeagueManager.
		return !(GameManager.Instance.CurrentGameModeManager as LeagueManager).CrownInfoManager.IsAllRewardClaimed(a_leagueKey);
	}
	
	public void DisableCrownCTA()
	{
		m_crownCTA.StartCallToAction = false;
	}
	
	private void ResetLabLockedPosition()
	{
		// Restores the lock label to its serialized position and hides it once the league is
		// unlocked.
		m_labLeagueLocked.transform.localPosition = m_labLockedposition;
		m_labLeagueLocked.SetActive(false);
	}
	
	#endregion
	
	#region Anim Logic

	public void PlayLeagueUnlockAnim()
	{
		m_leagueUnlockIsOccuring = true;
		// Reset before play makes each run start from the beginning.
		m_leagueUnlockAnim.Reset();
		m_leagueUnlockAnim.PlayAnimation();
	}
	
	private void AddFightUnlockMechanism()
	{
		m_fightUnlockAnim.CallBackOnDone = OnUnlockAnimOver;
		m_fightUnlockAnim.TotalTimeInSeconds = m_timeToUnlockFights;
		// With the example above, fight i starts at i × 0.25 s.
		m_timeForEachFight = m_timeToUnlockFights / m_totalFights.Count;
		
		if(m_fightUnlockAnim.TweenAnimList == null)
		{
			// After OnDone the list is null, so each new run starts with a fresh list.
			m_fightUnlockAnim.TweenAnimList = new List<Anim>();
		}
		
		for(int i=0; i<m_totalFights.Count; i++)
		{
			AddFightUnlockAnim(m_totalFights[i], i,"PopulateFightOnAnim");
		}
	}
	
	private void AddFightUnlockAnim(FightInfo a_fightInfo, int a_index, string a_funcPtr)
	{
		Anim anim = new Anim();
		
		anim.AnimGO = a_fightInfo.gameObject;
		
		// The sorted index sets the delay: the fourth fight (index 3) starts at 0.75 s in the
		// 8-fight example.
		anim.AnimStartTime = a_index * m_timeForEachFight;
		
		anim.AnimType = eAnimationType.None;
		
		anim.Parent = m_fightUnlockAnim;
		
		// NGUI's EventDelegate binds the method by name on the FightInfo. The name passed here is
		// PopulateFightOnAnim.
		EventDelegate eFightInfo = new EventDelegate(a_fightInfo, a_funcPtr);
		anim.EventToFire = eFightInfo;
		
		m_fightUnlockAnim.TweenAnimList.Add(anim);
	}
	
	private void SetMessageArray()
	{
		// One localized string per message key, in key order.
		m_formattedText = new string[m_currentLeague.LeagueUnlockMsgKeys.Length];
		
		for (int i = 0; i < m_formattedText.Length; i++)
		{
			m_formattedText [i] = I2.Loc.ScriptLocalization.Get (m_currentLeague.LeagueUnlockMsgKeys [i], false);
		}
		
	}
	
	private void PlayFightUnlockAnimation()
	{
		// The voice-over only plays when a controller was given through UIController.
		if(null != m_menuUIController)
		{
			m_menuUIController.VoiceOverHandler.FireVo(eVOType.CAREFULTAUNT);

		}
		m_fightUnlockAnim.Reset();
		m_fightUnlockAnim.PlayAnimation();		
	}
	
	private void OnUnlockAnimOver()
	{
		SetMessageArray();
		SetNarrativeMsg();
	}
	
	private void OnLeagueAnimOver()
	{
		// The league is marked unlocked and no longer unlockable before the fights appear.
		m_leagueScreen.CurrentLeague.IsLocked = false;
		m_leagueScreen.CurrentLeague.CanBeUnlocked = false;
		ResetLabLockedPosition();
		PlayFightUnlockAnimation();
		// Panning starts after four fight slots: 0.25 s per fight gives a 1 s delay.
		Invoke("StartAutoCamPanning", m_timeForEachFight * 4f);
	}

	private void StartAutoCamPanning()
	{
		m_leagueScreen.StartAutoCamPanning();
	}

	#endregion
	
	#region FirstTimeMessage notification
	
	private void SetNarrativeMsg()
	{
		// With no message keys, no popup is shown and no callbacks are set.
		if(m_formattedText != null && m_formattedText.Length > 0)
		{
			m_leagueUnlockMsg.LoadTexture(m_currentLeague.NPCKey);
			m_leagueUnlockMsg.SetAnim(ref m_formattedText[0]);
			if(m_formattedText.Length > 1)
			{
				// With several messages, each OK click passes the popup's incremented counter to
				// SetMessage as the next index.
				m_leagueUnlockMsg.CallBackOnOkClicked = SetMessage;
			}
			else
			{
				// With a single message, closing the popup ends the sequence through OnMsgOver.
				m_leagueUnlockMsg.CallBackOnOkClicked = null;        		 
				m_leagueUnlockMsg.CallBackOnMsgOver = OnMsgOver;       	 
			}
		}
	}
	
	/// <summary>
	/// The index comes from the popup's click counter. With 3 messages, index 1 keeps SetMessage as
	/// the handler, and index 2 is the last one, so it switches to OnMsgOver.
	/// </summary>
	private void SetMessage(int a_index)
	{
		m_leagueUnlockMsg.SetLabel(ref m_formattedText[a_index]);		
		if(a_index >= m_formattedText.Length - 1)
		{
			m_leagueUnlockMsg.CallBackOnOkClicked = null;        		 
			m_leagueUnlockMsg.CallBackOnMsgOver = OnMsgOver;       	 
		}
		else
		{
			m_leagueUnlockMsg.CallBackOnOkClicked = SetMessage;
		}
		// In the first league (Index 0), the FTUE star callback fires from the second message
		// onward.
		if (m_leagueScreen.CurrentLeague.Index == 0 && a_index >= 1) 
		{
			if (CallBackToFtueStarAnim != null) {
				CallBackToFtueStarAnim ();
			}
		}


		m_leagueUnlockMsg.PlayLabelAnim();    
	}
	
	private void OnMsgOver()
	{
		// The camera pans back from the league's start scroll value. OnDone then clears the flag
		// and the blocker before the FTUE callback fires.
		m_leagueScreen.CurrentLeague.SetScrollVal(m_leagueScreen.CurrentLeague.StartScrollVal);
		m_leagueScreen.PanDirection = false;
		m_leagueScreen.StartAutoCamPanning();
		m_leagueScreen.CallBackOnPanningDone = m_leagueScreen.OnUnlockLeagueOver;
		OnDone();

		if (CallBackToFtueStarAnim != null) {
			CallBackToFtueStarAnim ();
		}
	}
	
	/// <summary>
	/// Does the same panning as OnMsgOver, but from scroll value 0, and skips the cleanup in
	/// OnDone.
	/// </summary>
	public void Panning()
	{
		m_leagueScreen.CurrentLeague.SetScrollVal(0f);
		m_leagueScreen.PanDirection = false;
		m_leagueScreen.StartAutoCamPanning();
		m_leagueScreen.CallBackOnPanningDone = m_leagueScreen.OnUnlockLeagueOver;
	}
	#endregion

	private void AddCollider()
	{
		// A depth-100 widget plus a collider sized to twice the screen's pixel dimensions catch
		// taps over the whole menu while the sequence runs.
		m_widget = m_leagueScreen.UIManager.MenuUIController.gameObject.AddComponent<UIWidget>();
		m_widget.depth=100;
		m_collider = m_leagueScreen.UIManager.MenuUIController.gameObject.AddComponent<BoxCollider>();
		m_collider.size = new Vector3(Screen.width * 2, Screen.height * 2, 0);
	}

	private void RemoceCollider()
	{
		// The fields are nulled after destruction, so a repeat call does nothing.
		if(null != m_collider)
		{
			m_collider.enabled = false;
			Destroy(m_collider);
			m_collider = null;
		}
		if(null != m_widget)
		{
			Destroy(m_widget);
			m_widget = null;
		}
	}
}
