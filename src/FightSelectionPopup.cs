/*
 * Builds the pre-fight popup from GameManager.Instance.CurrentFightMode: it loads the opponent
 * texture, shows the sunshine bonus state, fills the win/lose bar and one bar per secondary
 * objective, and sets the boss or grind view and the knuckles-only marker. PopulateScreen must be
 * called once after creation, because it stores the menu controller that SetAudioSettings and
 * OnDestroy read. Three effects are paired: ISDialogPop is set in Start and cleared in OnDestroy,
 * league audio is turned off in PopulateScreen and back on in OnDestroy, and the texture is loaded
 * in PopulateScreen and unloaded in OnDestroy. The play callback runs at most once per
 * registration.
 */
using UnityEngine;
using SecureData;
using System.Collections.Generic;
using System;
using GamePlayAttributes;
using I2.Loc;
using RG.POPUP;
using Engine3d;

public class FightSelectionPopup : PopUp
{
	[SerializeField]
	private UILabel m_fightDescText;
	[SerializeField]
	private UILabel m_grindFightLabel;
	[SerializeField]
	private UITexture m_npc;
	[SerializeField]
	private Color m_bulletChallangeUncompleteColor;
	[SerializeField]
	private Color m_bulletChallengeCompleteColor;
	[SerializeField]
	private Color m_tickColor;
	[SerializeField]
	private Color m_fontChallengeComplete;
	[SerializeField]
	private Color m_fontChallengeUnComplete;
	[SerializeField]
	private Color m_fontGoldCurrency;
	[SerializeField]
	private Color m_fontSilverCurrency;
	[SerializeField]
	private Color m_challngeCompleteBgColor;
	/// <summary>
	/// Index 0 holds the win/lose bar (eFightPopup.WinLose); indices from 1 hold secondary
	/// objectives in dictionary order, so the array needs one slot more than the fight's objective
	/// count.
	/// </summary>
	[SerializeField]
	private ChallengeBarHandler[] m_challengeBarHandler;
	[SerializeField]
	private GameObject m_sunshineEmpty;
	[SerializeField]
	private GameObject m_sunshineCollected;
	[SerializeField]
	private GameObject m_knucklesOnlyIndicator;
	[SerializeField]
	private GameObject m_bossRoot;
	[SerializeField]
	private UILabel m_bossName;
	[SerializeField]
	private UILabel m_bossConditionLabel;
	[SerializeField]
	private UIGrid m_knucklesAndSunshineGrid;
	public UIButton m_playBtn;
	public UILabel m_playLabel;
	[SerializeField]
	private CallToAction m_cta;
	/// <summary>
	/// Passed unchanged to every bar setup call as the scale for the reward display.
	/// </summary>
	public float m_currencyRewardScale;
	/// <summary>
	/// Alpha given to the play label when the boss fight is locked; the default of 1 leaves it
	/// fully opaque unless the inspector changes it.
	/// </summary>
	public float m_playAlphaInDisableState = 1f;

	/// <summary>
	/// Set by RegisterPlayCallBack and cleared after its first run in OnPlayClick.
	/// </summary>
	private MyDelegates.DelegateVoid m_playClicked;
	private MainMenuUIController m_menuUIController;

	public enum eFightPopup
	{
		WinLose = 0,
		SecObj1 = 1,
		SecObj2 = 2,
		SecObj3 = 3
	}

	public override void Start ()
	{
		base.Start ();
		SetClosPopUpOnTap ();
		GameManager.Instance.ISDialogPop = true;
	}

	void OnEnable()
	{
		m_knucklesAndSunshineGrid.Reposition ();
	}

	public void RegisterPlayCallBack(MyDelegates.DelegateVoid a_delegate)
	{
		m_playClicked = a_delegate;
	}

	public void PopulateScreen(MainMenuUIController a_uiController)
	{
		m_menuUIController = a_uiController;
		// Must be assigned before LoadTexture, which reads m_myGameManager to find the opponent
		// texture.
		m_myGameManager = GameManager.Instance;
		LoadTexture ();
		SetSunshine ();
		PopulateMyChallenges ();
		SetFightBasicInfo ();
		SetPopUPByFightType ();
		StartCTA (false);
		SetAudioSettings ();
		// Repositioned again after the sunshine and knuckles objects have been toggled, so the
		// grid lays out only the children now active.
		m_knucklesAndSunshineGrid.Reposition ();
	}

	private void PopulateMyChallenges()
	{
		// Counts the objectives placed so far; bar index is SecObj1 + j, so the first objective
		// goes to bar 1.
		int j = 0;

		SetFightWinLose ();
		// Maps objective keys to their collected values for this fight; a value above 0 means the
		// objective is done.
		Dictionary<string, int> l_objCollection = GameManager.Instance.CurrentFightMode.ObjCollection;
		Dictionary<string, SecondaryObjective> l_secObjs = GameManager.Instance.SecObjMgr.CollectionCurrentFightSecObj;


		foreach(KeyValuePair<string, SecondaryObjective> l_pair in l_secObjs)
		{
			int l_value = 0;
			// A key missing from the collection leaves l_value at 0, so that objective shows as
			// incomplete.
			l_objCollection.TryGetValue(l_pair.Key, out l_value);
			if (l_value > 0)
			{
				m_challengeBarHandler [(int)eFightPopup.SecObj1 + j].SetChallengeCOmpleteBar (m_currencyRewardScale, 
				                                                                         l_pair.Value, 
				                                                                         l_value, 
				                                                                         m_bulletChallengeCompleteColor, 
				                                                                         m_tickColor, 
				                                                                         m_fontChallengeComplete,
				                                                                         m_fontSilverCurrency,
				                                                                         m_fontGoldCurrency);
				m_challengeBarHandler [(int)eFightPopup.SecObj1 + j].SetChallengeCompleteAttemptStatus(m_challngeCompleteBgColor, true, false);
			}
			else
			{
				m_challengeBarHandler [(int)eFightPopup.SecObj1 + j].SetChallengeInCompleteBar (m_currencyRewardScale, 
				                                                                           l_pair.Value, 
				                                                                           m_bulletChallangeUncompleteColor,
				                                                                           m_fontChallengeUnComplete,
				                                                                           m_fontSilverCurrency,
				                                                                           m_fontGoldCurrency,
				                                                                           false);
			}
			j++;
		}

		// Hides each bar after the last one filled: with two objectives j ends at 2, bars 1 and 2
		// are used, and hiding starts at index 3.
		for(int i = j + 1; i < m_challengeBarHandler.Length; i++)
		{
			m_challengeBarHandler [i].gameObject.SetActive (false);
		}
	}

	void SetFightWinLose()
	{
		FightModeBase l_fightMode = GameManager.Instance.CurrentFightMode;

		// A finished fight gets the completed colors and the completed background; otherwise the
		// same bar uses the incomplete colors and gets no status call.
		if(l_fightMode.IsFinished)
		{
			m_challengeBarHandler [(int)eFightPopup.WinLose].SetWonBar (m_currencyRewardScale, 
			                                                       	  l_fightMode, 
			                                                          m_bulletChallengeCompleteColor, 
			                                                          m_tickColor, 
			                                                          m_fontChallengeComplete, 
				                                                          m_fontGoldCurrency, 
				                                                          m_fontSilverCurrency, 
			                                                          false);
			m_challengeBarHandler [(int)eFightPopup.WinLose].SetChallengeCompleteAttemptStatus(m_challngeCompleteBgColor, true, false);
		}
		else
		{
			m_challengeBarHandler [(int)eFightPopup.WinLose].SetWonBar (m_currencyRewardScale, 
			                                                       l_fightMode, 
			                                                       m_bulletChallangeUncompleteColor, 
			                                                       m_tickColor, 
			                                                       m_fontChallengeUnComplete, 
				                                                   m_fontGoldCurrency, 
				                                                   m_fontSilverCurrency, 
			                                                       false);
		}
	}

	void SetFightBasicInfo()
	{
		FightModeBase l_currFightMode = GameManager.Instance.CurrentFightMode;
		m_fightDescText.text = ScriptLocalization.Get(l_currFightMode.DescriptionText);
	}

	void SetPopUPByFightType()
	{
		FightModeBase l_currFightMode = GameManager.Instance.CurrentFightMode;

		// Both views are hidden first, so a fight type that is neither grind nor boss shows
		// neither.
		m_bossRoot.SetActive (false);
		m_grindFightLabel.gameObject.SetActive (false);

		if(l_currFightMode.FightType == eFightType.GRIND_FIGHT)
		{
			SetGrindFight ();
		}
		else if(l_currFightMode.FightType == eFightType.BOSS_FIGHT)
		{
			SetBossFight ();
		}

		if (l_currFightMode.KnucklesOnly == eFightEquipmentPermission.YES)
		{
			m_knucklesOnlyIndicator.SetActive (true);
		}
		else
		{
			m_knucklesOnlyIndicator.SetActive (false);
		}
	}

	void SetBossFight()
	{
		FightModeBase l_currFightMode = GameManager.Instance.CurrentFightMode;

		// The fight unlocks only when the player meets both the star count and the sunshine count;
		// failing either one locks it.
		if(l_currFightMode.StarsToUnlock <= GameManager.Instance.PlayerProfile.StarsCollected &&
		   l_currFightMode.ReqSunShine <= GameManager.Instance.PlayerProfile.SunShine.Collected)
		{
			m_bossConditionLabel.gameObject.SetActive(false);
			EnableButton(m_playBtn, m_playLabel);
		}
		else
		{
			string l_zmbName = ScriptLocalization.Get(l_currFightMode.OppZombieConfig.MyZombie.Name);
			string msg = ScriptLocalization.Get("KEY_BOSS_FIGHT_LOCK_MSG");
			// The lock message gets {0} as the stars required and {1} as the localized boss name.
			m_bossConditionLabel.text = string.Format(msg, l_currFightMode.StarsToUnlock, l_zmbName);
			DisableBtn(m_playBtn, m_playLabel);
		}
			
		m_bossRoot.SetActive (true);
		// The boss name is shown whether or not the fight is unlocked.
		m_bossName.text = ScriptLocalization.Get (l_currFightMode.OppZombieConfig.MyZombie.Name).ToUpper();
		m_grindFightLabel.gameObject.SetActive (false);
	}

	void SetGrindFight()
	{
		m_grindFightLabel.gameObject.SetActive (true);
		m_bossRoot.SetActive (false);
	}

	public void OnCloseClick()
	{
	}

	public void OnPlayClick()
	{
		// The voice line is skipped when PopulateScreen was never called and the controller is
		// still null.
		if(null != m_menuUIController)
		{
			m_menuUIController.VoiceOverHandler.FireVo (eVOType.MARVELOUS);
		}
		if(m_playClicked != null)
		{
			m_playClicked.Invoke ();
			// Cleared after the call so a second tap before the popup closes does not run the
			// callback again.
			m_playClicked = null;
		}
		Close ();
	}

	void SetSunshine()
	{
        FightModeBase l_fightMode = GameManager.Instance.CurrentFightMode;

		// Three states: no bonus hides both icons, and a bonus shows either the collected or the
		// empty icon.
		if(l_fightMode.SunshineBonus > 0)
		{
			if(l_fightMode.IsSunShineCollected)
			{
				m_sunshineCollected.SetActive (true);
				m_sunshineEmpty.SetActive (false);
			}
			else
			{
				m_sunshineCollected.SetActive (false);
				m_sunshineEmpty.SetActive (true);
			}
		}
		else
		{
			m_sunshineCollected.SetActive (false);
			m_sunshineEmpty.SetActive (false);	
		}
	}

	public void StartCTA(bool a_flag = false)
	{
		m_cta.StartCallToAction = a_flag;
	}

	void OnDestroy()
	{
		// Undoes Start, and restores league audio only when the menu is still in league selection,
		// matching the condition under which SetAudioSettings turned it off.
		GameManager.Instance.ISDialogPop = false;
		if (null != m_menuUIController && m_menuUIController.MenuManager.StateMachine.CurrentState == eMenuStates.LEAGUE_SELECTION)
		{
			LeagueSelectionScreen lsScreen = m_menuUIController.GetGameObjectForState(eMenuStates.LEAGUE_SELECTION).GetComponent<LeagueSelectionScreen>();
			lsScreen.AudioPLListController.ToggleLeagueState(true);
		}
		UnloadTexture ();
	}

	void LoadTexture()
	{
		m_npc.mainTexture = AssetBundles.LoadResource (StringIdentifier.GetZombieTexturePath (m_myGameManager.CurrentFightMode.OppZombieConfig), typeof(Texture)) as Texture;
	}

	void UnloadTexture()
	{
		// Releases the texture loaded by LoadTexture and drops the reference so the UI no longer
		// points at it.
		Resources.UnloadAsset (m_npc.mainTexture);
		m_npc.mainTexture = null;
	}

	void SetAudioSettings()
	{
		if (null != m_menuUIController && m_menuUIController.MenuManager.StateMachine.CurrentState == eMenuStates.LEAGUE_SELECTION)
		{
			LeagueSelectionScreen lsScreen = m_menuUIController.GetGameObjectForState(eMenuStates.LEAGUE_SELECTION).GetComponent<LeagueSelectionScreen>();
			lsScreen.AudioPLListController.ToggleLeagueState(false);
		}
	}

	private void DisableBtn(UIButton a_button, UILabel a_label)
	{
		// Only buttons that have a BoxCollider change state; without one, only the label alpha is
		// changed.
		BoxCollider box = a_button.gameObject.GetComponent<BoxCollider>();
		if(box != null)
		{
			// Turning the object and the component off and on around the collider change runs
			// their disable and enable handling again, so the button picks up the new collider
			// state.
			a_button.gameObject.SetActive(false);
			a_button.enabled = false;
			box.enabled = false;
			a_button.enabled = true;
			a_button.gameObject.SetActive(true);
		}

		Color tempcolor = new Color(a_label.color.r , a_label.color.g , a_label.color.b , m_playAlphaInDisableState);
		a_label.color = tempcolor;
	}

	private void EnableButton(UIButton a_button, UILabel a_label)
	{
	
		// Each UIButton on the object gets its collider enabled, wrapped in the same off/on cycle
		// as in DisableBtn.
		UIButton[] buttons = a_button.gameObject.GetComponents<UIButton>();

		for(int i=0; i< buttons.Length; i++)
		{
			buttons[i].enabled = false;	
			buttons[i].collider.enabled = true;
			buttons[i].enabled = true;	
		}

		Color tempcolor = new Color(a_label.color.r , a_label.color.g , a_label.color.b , 255);
		a_label.color = tempcolor;
	}
}
