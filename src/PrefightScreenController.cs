/*
 * Drives the pre-fight screen: it fills in the player's and the opponent's names, ratings,
 * equipment and upgrade bars, the fight type, the reward and the fight button, then sends Fight,
 * Store, Try Out and equipment taps on to a PreFightUIManager or to registered callbacks.
 * SetScreen builds the screen from the manager and GameManager data, and OnTransitionDone runs
 * once the screen's transition is done. OnTransitionDone checks the pre-fight conditions again,
 * shows icon states and may queue the incompatible-zombie popup. The condition result is cached in
 * m_prefightConditionresult and read by the Fight, Store and text methods, so
 * CreatePrefightConditionsManager must run before them. Timer callbacks on the profile and zombie
 * redraw the player bars while the screen is open, and LeaveScreen clears them.
 */
using UnityEngine;
using SecureData;
using System;
using I2.Loc;
using RGPlugins;
using RG.POPUP;


public class PrefightScreenController : MonoBehaviour
{
	[SerializeField]
	private GameObject m_directionalLight;

	[SerializeField]
	private Vector3 m_dirLightRotation;

	[SerializeField]
	private UILabel m_labIncompatibleZombie;

	#region CenterSection
	[SerializeField]
	private UILabel m_labFight;

	[SerializeField]
	private UILabel m_labFightType;

	[SerializeField]
	private UIGrid m_gridFIghtInfo;

	[SerializeField]
	private GameObject m_gridKnucklesOnly;

	[SerializeField]
	private GameObject m_gridVenomDrain;

	[SerializeField]
	private UILabel
		m_labFightReward;

	[SerializeField]
	private UISprite m_fightRewardIcon;
	#endregion CenterSection

	#region Player  Info
	[SerializeField]
	private UILabel m_labZombieName;

	[SerializeField]
	private UILabel m_labRatingVal;

	[SerializeField]
	private UILabel m_labSpeedVal;

	[SerializeField]
	private UILabel m_playerWeaponName;

	[SerializeField]
	private UILabel m_playerArmorName;

	[SerializeField]
	private UILabel m_oppWeaponName;

	[SerializeField]
	private UILabel m_oppArmorName;

	private PreFightUIManager m_uiManager;

	[SerializeField]
	private UILabel m_classStatus;

	[SerializeField]
	private UISprite m_playerRatingSprite;

	[SerializeField]
	private BattleUseStructure  m_energyPlRoot;

	[SerializeField]
	private UpgradeBarStructure  m_healthPlRoot;

	[SerializeField]
	private UpgradeBarStructure  m_powerPlRoot;

	[SerializeField]
	private UpgradeBarStructure  m_specialPlRoot;

	[SerializeField]
	private UIButton m_btnStore;

	[SerializeField]
	private UIButton m_btnFight;

	[SerializeField]
	private UILabel m_labFightBtnLabel;
	#endregion Player  Info

	#region Equipments
	[SerializeField]
	private UIButton m_playerArmorBtn;

	[SerializeField]
	private UIButton m_playerWeaponBtn;

	/// <summary>
	/// Three icon tints: no item equipped, item usable, and item with no battle slots left (see
	/// SetEquipmentIcon).
	/// </summary>
	[SerializeField]
	private Color m_equipmentIconDisableColor;

	[SerializeField]
	private Color m_equipmentIconEnableColor;

	[SerializeField]
	private Color m_equipmentDurabilityZeroColor;
	#endregion Equipments

	#region ProgessBar Color
	/// <summary>
	/// The "greater" set styles a bar whose owner value is equal to or above the other side's, and
	/// the "less" set styles it when the value is below.
	/// </summary>
	[SerializeField]
	private Color m_greaterMaxBarColor;

	[SerializeField]
	private Color m_greaterMaxAchievableBarColor;

	[SerializeField]
	private Color m_greaterCurrentBarColor;

	[SerializeField]
	private Color m_greaterBarValueColor;

	[SerializeField]
	private Color m_lessMaxBarColor;

	[SerializeField]
	private Color m_lessMaxAchievableBarColor;

	[SerializeField]
	private Color m_lessCurrentBarColor;

	[SerializeField]
	private Color m_lessBarValueColor;

	[SerializeField]
	private Color m_fightBtnfontColor;

	[SerializeField]
	private Color m_fightBtnColorNormalColor;

	[SerializeField]
	private Color m_fightBtnColorOnIncompatibleAlert;
	#endregion ProgessBar Color

	#region Opponent  Info
	[SerializeField]
	private UILabel m_labZombieNameOpp;

	[SerializeField]
	private UILabel m_labRatingValOpp;

	[SerializeField]
	private UILabel m_labSpeedValOpp;

	[SerializeField]
	private UISprite m_oppRatingSprite;

	[SerializeField]
	private UpgradeBarStructure  m_healthOppRoot;

	[SerializeField]
	private UpgradeBarStructure  m_powerOppRoot;

	[SerializeField]
	private UpgradeBarStructure  m_specialOppRoot;

	[SerializeField]
	private PreFightBoostHandler m_boostHandler;

	public ParticleSystem m_particleArmor;

	public ParticleSystem m_particleWeapon;
	#endregion Opponent  Info

	#region Opponent  Equipments
	[SerializeField]
	private UISprite m_armorIconOpp;

	[SerializeField]
	private UISprite m_weaponIconOpp;

	[SerializeField]
	private float m_showIncompabilityAlertAfterTime;

	[SerializeField]
	private UILabel m_fightEnergyLab;

	public UILabel m_fightLab;

	public UILabel m_fightFtueTryOutLab;

	public BattleUseConsumtionAnimController m_consumptionAnimController;
	#endregion Opponent  Equipments

	[SerializeField]
	private string m_colHexDefault;

	[SerializeField]
	private string m_colHexAttachAdv;

	[SerializeField]
	private string m_colHexClassAdv;

	[SerializeField]
	private string m_colHexClassDisAdv;

	[SerializeField]
	private GameObject m_greenArrow;

	[SerializeField]
	private GameObject m_redArrow;

	[SerializeField]
	private GameObject m_UpgradeObj;

	private IncompatibleZombiePopup m_popup;

	/// <summary>
	/// Supplies the MenuController whose PopupManager creates every popup on this screen, so it
	/// must be set through SetScreen before any popup path runs.
	/// </summary>
	private PrefightState m_state;

	private PreFightConditionsManager m_prefightConditionsManager;

	/// <summary>
	/// Cached outcome of the class and specific-character checks. It is rebuilt in SetScreen and
	/// OnTransitionDone and read by the incompatibility, text and store-entry methods.
	/// </summary>
	private PreFightConditionsManager.PreFightResult m_prefightConditionresult;

	/// <summary>
	/// Zombie config offered by the incompatible popup for a try-out fight. It is set only when
	/// that popup reports IsTryOut.
	/// </summary>
	private AbstractZombieConfig m_tryOutZombieConfig;

	/// <summary>
	/// True only after the incompatible popup offered a try-out. SetScreen resets it, and
	/// OnFightClicked reads it to choose the try-out path.
	/// </summary>
	private bool m_isTryOutPossible = false;

	/// <summary>
	/// Supplied by RegisterCallBackForStoreAndFight. A null delegate makes the matching tap do
	/// nothing beyond local bookkeeping.
	/// </summary>
	private MyDelegates.DelegateVoid m_onFightClicked;

	private MyDelegates.DelegateVoid m_onStoreClicked;

	private MyDelegates.DelegateVoid m_onUpgradeClicked;

	private UITweener m_greenArrowTween;

	private UITweener m_redArrowTween;

	/// <summary>
	/// The manager must be assigned before the object is enabled, because OnEnable and every setup
	/// method read it without a null check.
	/// </summary>
	public PreFightUIManager PreFightUIManager
	{
		set
		{
			m_uiManager = value;
		}
	}

	/// <summary>
	/// The bar accessors below let other code reach the six upgrade bars this screen draws.
	/// </summary>
	public UpgradeBarStructure PlayerHealthBar
	{
		get
		{
			return m_healthPlRoot;
		}
	}

	public UpgradeBarStructure PlayerDamageBar
	{
		get
		{
			return m_powerPlRoot;
		}
	}

	public UpgradeBarStructure PlayerSpecialBar
	{
		get
		{
			return m_specialPlRoot;
		}
	}

	public UpgradeBarStructure OppHealthBar
	{
		get
		{
			return m_healthOppRoot;
		}
	}

	public UpgradeBarStructure OppDamageBar
	{
		get
		{
			return m_powerOppRoot;
		}
	}

	public UpgradeBarStructure OppSpecialBar
	{
		get
		{
			return m_specialOppRoot;
		}
	}

	public PreFightBoostHandler PrefightBoostHandler
	{
		get
		{
			return m_boostHandler;
		}
	}

    /// <summary>
    /// True while the Fight button is in try-out mode after the incompatible popup offered a
    /// try-out.
    /// </summary>
    public bool IsTryOutMatch
    {
	        get
        {
            return m_isTryOutPossible;
        }   
    }

	private void Start()
	{
		// The arrow tweens are cached here and fetched again in SetArrowSetting, so both arrow
		// objects must carry a UITweener.
		m_greenArrowTween = m_greenArrow.GetComponent<UITweener>();
		m_redArrowTween = m_redArrow.GetComponent<UITweener>();
		// Runs once per component lifetime, when Start runs, so it can grant a zombie before the
		// fight starts.
		ForceProvideRewardZombie();
	}

	private void OnDestroy()
	{
		// Clears callbacks when the screen is destroyed so the profile and zombie timers do not
		// call into a destroyed object.
		LeaveScreen();
	}

	private void OnEnable()
	{
		// Colours depend on m_uiManager data, so the manager must already be set when the screen
		// becomes active.
		OnRating();
		SetDirLightRotation();
	}

	private void OnDisable()
	{
	}

	private void OnRating()
	{
		// Positive means the opponent's level is higher. For example, opponent 12 and player 9
		// gives 3, so the player sprite turns red and the opponent's turns green. Equal levels
		// give grey on both sides.
		int num = m_uiManager.OpponentZombieConfig.MyZombie.ZombieLevel - m_uiManager.PlayerZombie.ZombieLevel;
		if (num > 0)
		{
			m_playerRatingSprite.color = new Color32(200, 0, 0, byte.MaxValue);
			m_oppRatingSprite.color = new Color32(0, 200, 0, byte.MaxValue);
		}
		else if (num < 0)
		{
			m_playerRatingSprite.color = new Color32(0, 200, 0, byte.MaxValue);
			m_oppRatingSprite.color = new Color32(200, 0, 0, byte.MaxValue);
		}
		else
		{
			m_playerRatingSprite.color = new Color32(100, 100, 100, byte.MaxValue);
			m_oppRatingSprite.color = new Color32(100, 100, 100, byte.MaxValue);
		}
	}

	public void LeaveScreen()
	{
		// After this, Fight and Store taps only run local logic and do not reach the outer screen.
		m_onFightClicked = null;
		m_onStoreClicked = null;
		// Passes false as the play flag, and only when the fight's energy cost is above the
		// player's filled slots.
		CheckAndPlayLowEnergyAnimation(false);
		if (m_uiManager != null && m_uiManager.PlayerZombie != null)
		{
			RemoveTimerCallBack();
		}
	}

	/// <summary>
	/// Stores the outer screen's handlers. The fight and upgrade handlers are also passed to the
	/// soft-gating popup in OnCheckZombieRating.
	/// </summary>
	public void RegisterCallBackForStoreAndFight(MyDelegates.DelegateVoid a_fight, MyDelegates.DelegateVoid a_store,MyDelegates.DelegateVoid a_upgrade)
	{
		m_onFightClicked = a_fight;
		m_onStoreClicked = a_store;
		m_onUpgradeClicked = a_upgrade;
	}

	/// <summary>
	/// Builds the whole screen for one fight. The conditions are computed first because later
	/// steps, such as the fight button and the store-entry settings, depend on the cached result.
	/// </summary>
	public void SetScreen(PrefightState a_state)
	{
        // The upgrade object appears only once the second fight of the first mode in ModeList is
        // finished.
        if (!GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1].IsFinished)
        {
            m_UpgradeObj.SetActive(false);
        }
        else
        {
            m_UpgradeObj.SetActive(true);
        } 
		// A new screen starts outside try-out mode until the incompatible popup offers one again.
		m_isTryOutPossible = false;
		CreatePrefightConditionsManager();
		m_state = a_state;
		m_boostHandler.SetBoostOnScreen(m_uiManager);
		m_labIncompatibleZombie.gameObject.SetActive(false);
        m_labFight.text = ScriptLocalization.Get(GetFightName(), false);
		SetFightTypeAndReward();
		//set player info
		m_labZombieName.text = ScriptLocalization.Get(m_uiManager.PlayerZombie.Name, false).ToUpper();
		m_labRatingVal.text = m_uiManager.PlayerZombie.ZombieLevel.ToString();
		m_labSpeedVal.gameObject.SetActive(false);
		SetArmorWeaponName();
		// Calling the refresh with the player's own key draws the player's health, power and
		// special bars and the class-advantage arrows.
		SetZombieUpgrades(m_uiManager.PlayerZombie.Key);
		//set opp info
		m_labZombieNameOpp.text = ScriptLocalization.Get(m_uiManager.OpponentZombieConfig.MyZombie.Name, false).ToUpper();
		// The opponent's shown rating is its level scaled by the mode's rating multiplier and
		// truncated. For example, level 10 with multiplier 1.25 shows 12.
		m_labRatingValOpp.text = GetValueAfterAiMultiplier(m_uiManager.OpponentZombieConfig.MyZombie.ZombieLevel,
        GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition.RatingMultiplier).ToString();
		m_labSpeedValOpp.gameObject.SetActive(false);
		string armorValTxt = GetExtraValueDisplay(m_uiManager.OpponentZombieConfig.MyArmor);
		// The opponent bar is compared against the player's current value to pick its colour
		// theme, and the armor bonus text is added as extra value.
		SetUpgradeBar(m_healthOppRoot, GameManager.Instance.MenuConfigObj.MaxHealthProgressBarValue, GetValueAfterAiMultiplier(m_uiManager.CurrentLevelHealthUpgradeValueOpp ,
        GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition.HpMultiplier), m_uiManager.CurrentLevelHealthUpgradeValuePlayer, m_uiManager.MaxHealthUpgradeValueOpp, armorValTxt, m_colHexDefault, 0f);
		string advantageColor = GetAdvantageColor(m_uiManager.OpponentZombieConfig.MyZombie.Type, m_uiManager.PlayerCurrentZombieConfig.MyZombie.Type);
		string extraDamageValTxt = GetExtraValueDisplay(m_uiManager.OpponentZombieConfig.MyWeapon);
		float boostUpDamageClassAdv = GetAdvantageBoostUp(m_uiManager.OpponentZombieConfig.MyZombie.Type, m_uiManager.PlayerCurrentZombieConfig.MyZombie.Type);
		// The power bar carries the class-advantage colour and boost for the opponent against the
		// player's type.
		SetUpgradeBar(m_powerOppRoot, GameManager.Instance.MenuConfigObj.MaxDamageProgressBarValue, GetValueAfterAiMultiplier(m_uiManager.CurrentLevelDamageUpgradeValueOpp ,
        GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition.HpMultiplier), m_uiManager.CurrentLevelDamageUpgradeValuePlayer, m_uiManager.MaxDamageUpgradeValueOpp, extraDamageValTxt, advantageColor, boostUpDamageClassAdv);
		// Special-point values are floats cast to int, so fractions are dropped before the bar is
		// drawn.
		SetUpgradeBar(m_specialOppRoot, GameManager.Instance.MenuConfigObj.MaxSPProgressBarValue, (int)m_uiManager.CurrentSPForOpp, (int)m_uiManager.CurrentSPForPl, (int)m_uiManager.MaxSPForOpp, string.Empty, m_colHexDefault, 0f);
		// Timer callbacks are set only for a purchased zombie, so they can refresh the bars when
		// energy refills or an upgrade arrives.
		if (m_uiManager.PlayerZombie.IsPurchased == true)
		{
			SetBattleUseRefillTimerCallBack();
			SetUpgradeDeliveryTimerCallBack();
		}
        SetFightButton();


	}

	/// <summary>
	/// Each slot shows the item's localized name in upper case, or the localized "no armor" or "no
	/// weapon" text when nothing is equipped. The player side reads the selected config, and the
	/// opponent side reads the current fight mode's opponent config.
	/// </summary>
	private void SetArmorWeaponName()
	{
		Equipment equip = null;

		equip = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyArmor;
		if (equip != null)
		{
			m_playerArmorName.text = ScriptLocalization.Get(equip.Name, false).ToUpper();
		}
		else
		{
			m_playerArmorName.text = ScriptLocalization.Get("KEY_NO_ARMOR", false).ToUpper();
		}

		equip = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon;
		if (equip != null)
		{
			m_playerWeaponName.text = ScriptLocalization.Get(equip.Name, false).ToUpper();
		}
		else
		{
			m_playerWeaponName.text = ScriptLocalization.Get("KEY_NO_WEAPON", false).ToUpper();
		}

		equip = GameManager.Instance.CurrentFightMode.OppZombieConfig.MyArmor;
		
		if (equip != null)
		{
			m_oppArmorName.text = ScriptLocalization.Get(equip.Name, false).ToUpper();
		}
		else
		{
			m_oppArmorName.text = ScriptLocalization.Get("KEY_NO_ARMOR", false).ToUpper();
		}

		equip = GameManager.Instance.CurrentFightMode.OppZombieConfig.MyWeapon;
		if (equip != null)
		{
			m_oppWeaponName.text = ScriptLocalization.Get(equip.Name, false).ToUpper();
		}
		else
		{
			m_oppWeaponName.text = ScriptLocalization.Get("KEY_NO_WEAPON", false).ToUpper();
		}
	}

	/// <summary>
	/// Picks the colour theme by comparing the owner's value to the other side's, and ties count as
	/// greater. It then draws the bar with the owner's value, the achievable maximum, extra text, a
	/// colour prefix and a boost. The two zero arguments are passed unchanged.
	/// </summary>
	public void SetUpgradeBar(UpgradeBarStructure a_ownerUpgradeBar, int a_maxValue, int a_ownerCurrentUpgradeVal, int a_othersCurrentUpgradeVal, int a_achievableForOwner, string a_extraValue , string a_colorHex, float a_boostUp)
	{
		if (a_ownerCurrentUpgradeVal >= a_othersCurrentUpgradeVal)
		{
			a_ownerUpgradeBar.SetProgressBarColorTheme(m_greaterMaxBarColor, m_greaterMaxAchievableBarColor, m_greaterCurrentBarColor, m_greaterBarValueColor);
		}
		else
		{
			a_ownerUpgradeBar.SetProgressBarColorTheme(m_lessMaxBarColor, m_lessMaxAchievableBarColor, m_lessCurrentBarColor, m_lessBarValueColor);
		}

		a_ownerUpgradeBar.SetProgressBar_PRE_FIGHT_ONLY(a_maxValue, a_ownerCurrentUpgradeVal, a_achievableForOwner, 0f, 0f, a_extraValue,a_colorHex,a_boostUp);
	}

	private string GetExtraValueDisplay(Equipment a_equipment)
	{
		// Returns an empty string for no equipment, so the bar shows no bonus.
		string extraValTxt = string.Empty;
		if (a_equipment != null)
		{
			// Builds, for example, prefix + " + 25" + "[-]". "[-]" is NGUI's end-colour marker,
			// which closes the colour opened by the prefix.
			extraValTxt = m_colHexAttachAdv + " + " + a_equipment.TotalValue + "[-]";
		}
		return extraValTxt;
	}

	/// <summary>
	/// Class advantage is checked from a_zombie1's side against a_zombie2: ADVANTAGE gives the
	/// advantage prefix, DIS_ADVANTAGE gives the disadvantage prefix, and any other result keeps
	/// the default.
	/// </summary>
	private string GetAdvantageColor(SecureData.eZombieType a_zombie1, SecureData.eZombieType a_zombie2)
	{
		string advColor = m_colHexDefault;
		SecureData.eClassAdvantageType classAdvanatgeType = Utility.IsClassAdvantage(a_zombie1, a_zombie2);
		if (classAdvanatgeType == SecureData.eClassAdvantageType.ADVANTAGE)
		{
			advColor = m_colHexClassAdv;
		}
		else if (classAdvanatgeType == SecureData.eClassAdvantageType.DIS_ADVANTAGE)
		{
			advColor = m_colHexClassDisAdv;
		}
		return advColor;
	}

	private float GetAdvantageBoostUp(SecureData.eZombieType a_zombie1, SecureData.eZombieType a_zombie2)
	{
		float boostUp = 0f;
		SecureData.eClassAdvantageType classAdvanatgeType = Utility.IsClassAdvantage(a_zombie1, a_zombie2);
		// The boost value comes from the zombie manager for a_zombie1's type and the computed
		// advantage kind, and is used as the bar's boost argument.
		boostUp = GameManager.Instance.WareHouse.ZombieMgr.GetClassAdvantageValue(a_zombie1, classAdvanatgeType);
		return boostUp;
	}

	private int GetValueAfterAiMultiplier(int a_value, float a_multiplier)
	{
		int newVal = 0;
		// Casting to int truncates toward zero. For example, 45 * 1.5 = 67.5 becomes 67.
		newVal = (int)(a_value * a_multiplier);
		return newVal;
	}

	private void SetArrowSetting(SecureData.eClassAdvantageType _type)
	{
		// Both arrows are shown and their tweens reset and stopped first, so each call starts the
		// animation from the beginning whichever case follows.
		m_greenArrow.SetActive(true);
		m_redArrow.SetActive(true);
		m_greenArrowTween = m_greenArrow.GetComponent<UITweener>();
		m_redArrowTween = m_redArrow.GetComponent<UITweener>();
		m_greenArrowTween.ResetToBeginning();
		m_greenArrowTween.enabled = false;
		m_redArrowTween.ResetToBeginning();
		m_redArrowTween.enabled = false;
		switch (_type)
		{
			case SecureData.eClassAdvantageType.ADVANTAGE:
				m_classStatus.text = ScriptLocalization.Get("KEY_CLASS_ADVANTAGE_1", false);
				m_classStatus.color = new Color32(0, 255, 0, 255);
				// Advantage and disadvantage only swap the arrows' x positions (-304 and 304) and
				// the label text and colour. Any other result hides both arrows and clears the
				// label.
				m_greenArrow.transform.localPosition = new Vector3(-304f, 19.6f, 0f);
				m_redArrow.transform.localPosition = new Vector3(304f, 19.6f, 0f);
				m_greenArrowTween.Play();
				m_redArrowTween.Play();
				break;
			case SecureData.eClassAdvantageType.DIS_ADVANTAGE:
				m_classStatus.text = ScriptLocalization.Get("KEY_CLASS_DISADVANTAGE_2", false);
				m_classStatus.color = new Color32(255, 0, 0, 255);
				m_redArrow.transform.localPosition = new Vector3(-304f, 19.6f, 0f);
				m_greenArrow.transform.localPosition = new Vector3(304f, 19.6f, 0f);
				m_greenArrowTween.Play();
				m_redArrowTween.Play();
				break;
			default:
				m_classStatus.text = string.Empty;
				m_greenArrow.gameObject.SetActive(false);
				m_redArrow.gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Three states: no equipment gives the disable tint, and zero or fewer battle slots give the
	/// durability-zero tint, but only when a_checkDurability is true. Anything else gives the
	/// enable tint. The UIButton overload below applies the same rule to defaultColor.
	/// </summary>
	private void SetEquipmentIcon(UISprite a_spr, Equipment a_equip, bool a_checkDurability = true)
	{
		if (a_equip != null)
		{
			if (a_equip.BattleSlots <= 0 && a_checkDurability == true)
			{
				a_spr.color = m_equipmentDurabilityZeroColor;
			}
			else
			{
				a_spr.color = m_equipmentIconEnableColor;
			}
		}
		else
		{
			a_spr.color = m_equipmentIconDisableColor;
		}
	}

	private void SetEquipmentIcon(UIButton a_spr, Equipment a_equip, bool a_checkDurability = true)
	{
		if (a_equip != null)
		{
			if (a_equip.BattleSlots <= 0 && a_checkDurability == true)
			{
				a_spr.defaultColor = m_equipmentDurabilityZeroColor;
			}
			else
			{
				a_spr.defaultColor = m_equipmentIconEnableColor;
			}
		}
		else
		{
			a_spr.defaultColor = m_equipmentIconDisableColor;
		}
	}

	public void SetEquipmentIconInknucklesOnlyAfterUnequiping()
	{
		// Durability is not checked here, so an item with no slots left still shows the enable
		// tint after unequipping.
		SetEquipmentIcon(m_playerArmorBtn, m_uiManager.PlayerArmor, false);
		SetEquipmentIcon(m_playerWeaponBtn, m_uiManager.PlayerWeapon, false);
		SetArmorWeaponName();
	}

	private void SetEquipmentIcons()
	{
		// Both player buttons are enabled first, so a knuckles-only lock from an earlier call does
		// not carry over.
		EnableBtn(m_playerArmorBtn);
		EnableBtn(m_playerWeaponBtn);

		//opp
		SetEquipmentIcon(m_armorIconOpp, m_uiManager.OppenentArmor, false);
		SetEquipmentIcon(m_weaponIconOpp, m_uiManager.OpponentWeapon, false);

		//player
		SetEquipmentIcon(m_playerArmorBtn, m_uiManager.PlayerArmor);
		SetEquipmentIcon(m_playerWeaponBtn, m_uiManager.PlayerWeapon);



		//check knuckles only
		if (m_uiManager.CurrentFight.KnucklesOnly == eFightEquipmentPermission.YES)
		{
			m_playerWeaponBtn.disabledColor = m_equipmentIconDisableColor;
			DisableBtn(m_playerWeaponBtn);
		}

		// The particles play for each opponent item, based on the tint set just above.
		if (m_armorIconOpp.color == m_equipmentIconEnableColor)
		{
			m_particleArmor.Play(true);
		}
		if (m_weaponIconOpp.color == m_equipmentIconEnableColor)
		{
			m_particleWeapon.Play(true);
		}
	}

	private void DisableBtn(UIButton a_button, UILabel a_label = null)
	{
		// Every UIButton on the object is handled, not just the one passed in.
		UIButton[] btns = a_button.gameObject.GetComponents<UIButton>();
		if (btns != null)
		{
			for (int i =0; i<btns.Length; ++i)
			{
				// The component is disabled and enabled again around the collider change, so its
				// OnDisable and OnEnable run again with the new collider state.
				btns[i].enabled  = false;
				btns[i].collider.enabled = false;
				btns[i].enabled  = true;

			}
		}
		if (a_label != null)
		{
			// The label keeps the normal font colour at half its alpha.
			a_label.color = new Color(m_fightBtnfontColor.r,m_fightBtnfontColor.g,m_fightBtnfontColor.b,m_fightBtnfontColor.a/2);
		}
	}

    private void ChangeBtnColor(UIButton a_button, UILabel a_label, Color a_btnColor, Color a_fontColor)
    {
        UIButton[] btns = a_button.gameObject.GetComponents<UIButton>();
        for (int i =0; i<btns.Length; ++i)
        {
            UIButton btn = btns[i];      
                btn.defaultColor = a_btnColor;
        }
        a_label.color = a_fontColor;
    }

	/// <summary>
	/// Mirrors DisableBtn: it turns each button's collider back on, cycles the component, and
	/// restores the full font colour when a label is given.
	/// </summary>
	private void EnableBtn(UIButton a_button, UILabel a_label = null)
	{
		UIButton[] btns = a_button.gameObject.GetComponents<UIButton>();
		for (int i =0; i<btns.Length; ++i)
		{
			btns[i].enabled  = false;
			btns[i].collider.enabled = true;
			btns[i].enabled  = true;
			
		}

		if (a_label != null)
		{
			a_label.color = m_fightBtnfontColor;
		}
	}

	/// <summary>
	/// Returns a localization key for the fight's title. Survival fights check in order: no zombie
	/// id ("NULL") with class MAX, then any zombie id, then class BRUTE, MAULER or STALKER. Other
	/// fight types map wrangler, grind and boss to their keys, and anything unmatched falls through
	/// to string.Empty.
	/// </summary>
	private string GetFightName()
	{
		eFightType fightType = GameManager.Instance.CurrentFightMode.FightType;
        FightModeBase fightModeBase = GameManager.Instance.CurrentFightMode;
        
        if (fightType == eFightType.SURVIVAL_FIGHT)
		{
            if(fightModeBase.ZombieId =="NULL" && fightModeBase.ZombieClass == SecureData.eZombieType.MAX)  
			{
                return "KEY_ANYTHING_GOES";
			}
            else if(fightModeBase.ZombieId !="NULL")
            {
                return "KEY_CHARACTER_SPECIFIC";
            }
            else if(fightModeBase.ZombieClass == eZombieType.BRUTE)
			{
                return "KEY_BRUTE_FIGHT";
			}
            else if(fightModeBase.ZombieClass == eZombieType.MAULER)
			{
                return "KEY_MAULER_FIGHT";
			}
            else if(fightModeBase.ZombieClass == eZombieType.STALKER)
			{
                return "KEY_STALKER_FIGHT";
			}
		}
		else
		{
			if(fightType == eFightType.WRANGLER_FIGHT)
			{
				return "KEY_WRANGLER_INVITE";
			}
			else if(fightType == eFightType.GRIND_FIGHT)
			{
				return "KEY_GRIND_FIGHT";
			}
			else if(fightType == eFightType.BOSS_FIGHT)
			{
				return "KEY_BOSS_FIGHT";
			}
		}
		
		return string.Empty;
	}

	private void SetFightTypeAndReward()
	{
		FightModeBase currFight = SecureData.GameManager.Instance.CurrentFightMode;

		m_gridKnucklesOnly.SetActive(false);
		m_gridVenomDrain.SetActive(false);
		if (currFight.KnucklesOnly == eFightEquipmentPermission.YES)
		{
			m_gridKnucklesOnly.SetActive(true);
		}
		if (currFight.VenomDrainRate > 0f)
		{
			m_gridVenomDrain.SetActive(true);
		}
		m_gridFIghtInfo.Reposition();
		SetReward(currFight);
	}

    /// <summary>
    /// With FTUE complete or force-complete and no try-out text, the button shows the fight's
    /// energy cost. Otherwise it hides that and shows the given try-out text, or the localized
    /// "KEY_FIGHT" label when none is given.
    /// </summary>
    public void SetFightButton(string a_tryout = null)
    {
        SecureData.GameManager gManager = SecureData.GameManager.Instance;
        if ((gManager.MyFtueManager.CurrentStage == SecureData.eFtuePhases.FTUE_COMPLET
             || gManager.MyFtueManager.CurrentStage == SecureData.eFtuePhases.FTUE_FORCE_COMPLETE)
            && a_tryout == null)
        {
            m_fightEnergyLab.gameObject.SetActive(true);
            m_fightLab.gameObject.SetActive(true);
            m_fightFtueTryOutLab.gameObject.SetActive(false);
            m_fightEnergyLab.text = m_uiManager.CurrentFight.ZombieBattleUse.ToString();
        }
        else
        {
            m_fightEnergyLab.gameObject.SetActive(false);
            m_fightLab.gameObject.SetActive(false);
            m_fightFtueTryOutLab.gameObject.SetActive(true);
            if (a_tryout != null)
            {
                m_fightFtueTryOutLab.text = a_tryout;
            }
            else
            {
                m_fightFtueTryOutLab.text = ScriptLocalization.Get("KEY_FIGHT", false);
            }
        
        }
    }

	/// <summary>
	/// Soft gating: returns true and opens the SoftGating popup when the opponent's level exceeds
	/// the player's by at least the league's ZombieRatingDiff. For example, 14 vs 10 with a
	/// threshold of 3 gives diff 4, which gates the fight.
	/// </summary>
	private bool OnCheckZombieRating()
	{
        bool ret = false;
        int diff = m_uiManager.OpponentZombieConfig.MyZombie.ZombieLevel - m_uiManager.PlayerZombie.ZombieLevel;
        // The parent mode is cast to LeagueMode, so this check assumes a league fight.
        if(diff >= ((LeagueMode)GameManager.Instance.CurrentFightMode.ParentMode).ZombieRatingDiff)
        {
            ret = true;
            SoftGatingPopup popup = ((MainMenuUIController)m_state.MenuController).PopupManager.CreatePop("SoftGating",
                ePopupType.BYGAME, true) as SoftGatingPopup;
            popup.SetItem(m_uiManager.PlayerZombie, m_uiManager.OpponentZombieConfig.MyZombie);
            popup.OnRegister(m_onFightClicked, m_onUpgradeClicked);
        }
        return ret;
	}

    /// <summary>
    /// On incompatibility it shows the warning label and schedules the popup after a_time seconds,
    /// then returns true. Otherwise it restores the Fight button's state, tint and font and hides
    /// the label.
    /// </summary>
    private bool CheckAndSetIncompatibleZombi(float a_time)
	{
		if (CheckForIncompatibleZombie() == true)
		{
			m_labIncompatibleZombie.gameObject.SetActive(true);
			SetIncompatibleZombieText();
			// Invoke finds the method by its string name, so renaming SetIncompatibleZombieAlert
			// without updating this string stops the popup from opening.
			Invoke("SetIncompatibleZombieAlert", a_time);
            return true;
		}
		else
		{
			EnableBtn(m_btnFight,m_labFightBtnLabel);
            ChangeBtnColor(m_btnFight, m_labFightBtnLabel, m_fightBtnColorNormalColor, m_fightBtnfontColor);
			m_labIncompatibleZombie.gameObject.SetActive(false);
            return false;
		}
	}

	private void SetIncompatibleZombieText()
    {
        FightModeBase currFight = GameManager.Instance.CurrentFightMode;
		// A failed specific-character rule takes priority over a failed class rule. The text names
		// the required zombie by looking up the fight's ZombieId in the player's configs.
		if (m_prefightConditionresult.SpecificCharacterRes == false)
		{
			string txt = ScriptLocalization.Get("KEY_ZOMBIE_ONLY", false);
			m_labIncompatibleZombie.text = (string.Format(txt, ScriptLocalization.Get(GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(currFight.ZombieId).MyZombie.Name, false)));
		}
		else if (m_prefightConditionresult.CharacterClassRes == false)
		{
			// KEY_CLASS_ONLY is indexed by the fight's class enum value, so it needs an entry for
			// each class value that can appear here.
			m_labIncompatibleZombie.text = ScriptLocalization.Get(StringIdentifier.KEY_CLASS_ONLY[(int)currFight.ZombieClass], false);
		}
	}


	public void OnStoreClicked()
	{
		// Store-entry settings are written even when no store callback is registered.
		SetGameConfigData();

		if (m_onStoreClicked != null)
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.OWNED_ITEMS;
			m_onStoreClicked.Invoke();

			// The analytics string is "normalBoost_spBoost", with "NULL" for each missing boost.
			// For example, with no boosts it sends "NULL_NULL".
			string boostUsed = "NULL";
			if (GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentNormalBoost != null)
			{
				boostUsed = GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentNormalBoost.BoostStringID;
			}

			boostUsed += "_";
			
			if (GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentSPBoost != null)
			{
				boostUsed += GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentSPBoost.BoostStringID;
			}
			else
			{
				boostUsed += "NULL";
			}
			
			AnalyticsEventHandler.Prefight_Upgrade_Tap((LeagueMode)GameManager.Instance.CurrentGameMode,
			                                           GameManager.Instance.CurrentFightMode,
			                                           GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig,
			                                           boostUsed);
		}
	}

	public void OnFightClicked()
	{
        // When the zombie is incompatible, a try-out that was already offered starts at once.
        // Otherwise the warning and popup are triggered almost at once (0.001s) and the fight does
        // not start.
        if (CheckForIncompatibleZombie())
        {
            if (m_isTryOutPossible)
            {
                OnTryOutClicked();
            }
            else
            {
                if (CheckAndSetIncompatibleZombi(0.001f) == true)
                {
                    return;
                }
            }
        }
        else
        {
            string strEnableSoftGating = PluginsManager.GetVariableValue("EnableSoftGating");
            // Soft gating runs only when the plugin variable "EnableSoftGating" equals "1". A
            // gated fight returns here, and the popup's own handlers take over.
            if (((strEnableSoftGating == "1") ? true : false) == true && OnCheckZombieRating() == true)
            {
                return;
            }

            if (m_onFightClicked != null)
            {
                m_onFightClicked.Invoke();
            }
        }
	}

    public void OnFreeClicked ()
    {
        Debug.Log("@@@@@@@@@@@@@@@Fuseboxx clicked");
        FuseBoxxManager.Instance.OnShowAdd("YOUR_AD_PLACEMENT_ID", true);
    }

	private void SetBattleUseRefillTimerCallBack()
	{
		// The profile's refill timer then calls SetZombieUpgrades with a zombie key. Keys that are
		// not the player's only refresh the energy meter.
		GameManager.Instance.PlayerProfile.RefillTimerCallback = new MyDelegates.DelegateVoidSingleParam<string>(SetZombieUpgrades);
	}

	private void SetUpgradeDeliveryTimerCallBack()
	{
		// The delivery callback is set only when a next health upgrade exists, is purchased and is
		// not yet delivered.
		if (m_uiManager.PlayerZombie.NextHealthUpgrade != null &&
		    m_uiManager.PlayerZombie.NextHealthUpgrade.IsPurchased == true &&
		    m_uiManager.PlayerZombie.NextHealthUpgrade.IsDelivered == false)
		{
			m_uiManager.PlayerZombie.UpgradeDeliveredCallback = new MyDelegates.DelegateVoidSingleParam<string>(SetZombieUpgrades);
		}
	}

	public void RemoveTimerCallBack()
	{
		// Both callbacks are cleared together, and nothing is done while the manager or player
		// zombie is missing.
		if (m_uiManager != null && m_uiManager.PlayerZombie != null)
		{
			GameManager.Instance.PlayerProfile.RefillTimerCallback = null;
			m_uiManager.PlayerZombie.UpgradeDeliveredCallback = null;
		}
	}

	/// <summary>
	/// Redraws the player's rating, health, power and special bars and the class arrows only for
	/// the player's key. The energy meter is refreshed for every key.
	/// </summary>
	public void SetZombieUpgrades(string a_key)
	{
		if (a_key == m_uiManager.PlayerZombie.Key)
		{
			//player rating
			m_labRatingVal.text = m_uiManager.PlayerZombie.ZombieLevel.ToString();
			
			//player health
			string armorValTxt = GetExtraValueDisplay(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyArmor);
			// Each player bar is compared against the matching opponent value, the reverse of
			// SetScreen, so the two sides get opposite themes unless the values are equal.
			SetUpgradeBar(m_healthPlRoot, GameManager.Instance.MenuConfigObj.MaxHealthProgressBarValue, m_uiManager.CurrentLevelHealthUpgradeValuePlayer, m_uiManager.CurrentLevelHealthUpgradeValueOpp, m_uiManager.MaxHealthUpgradeValuePlayer, 
			              armorValTxt,m_colHexDefault,0f);
			
			//player power
			string advantageColor = GetAdvantageColor(m_uiManager.PlayerCurrentZombieConfig.MyZombie.Type, m_uiManager.OpponentZombieConfig.MyZombie.Type);
			string extraDamageValTxt = GetExtraValueDisplay(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyWeapon);
			float boostUpDamageClassAdv = GetAdvantageBoostUp(m_uiManager.PlayerCurrentZombieConfig.MyZombie.Type, m_uiManager.OpponentZombieConfig.MyZombie.Type);
			SetUpgradeBar(m_powerPlRoot, GameManager.Instance.MenuConfigObj.MaxDamageProgressBarValue, m_uiManager.CurrentLevelDamageUpgradeValuePlayer, m_uiManager.CurrentLevelDamageUpgradeValueOpp, m_uiManager.MaxDamageUpgradeValuePlayer, 
			              extraDamageValTxt ,advantageColor,boostUpDamageClassAdv);
			
			//player sp
			SetUpgradeBar(m_specialPlRoot, GameManager.Instance.MenuConfigObj.MaxSPProgressBarValue, (int)m_uiManager.CurrentSPForPl, (int)m_uiManager.CurrentSPForOpp, (int)m_uiManager.MaxSPForPl, string.Empty,m_colHexDefault,0f);
			SetArrowSetting(Utility.IsClassAdvantage(m_uiManager.PlayerCurrentZombieConfig.MyZombie.Type, m_uiManager.OpponentZombieConfig.MyZombie.Type));
		}

		m_energyPlRoot.SetBattleUseProgressMeter(m_uiManager.TotalPurchasedBattleSlotsPlayer, m_uiManager.TotalFilledSlotsPlayer);
	}

	private void CreatePrefightConditionsManager()
	{
		m_prefightConditionsManager = new PreFightConditionsManager();
		// A new manager is created on each call, and the result is snapshotted into the cached
		// field.
		m_prefightConditionresult = m_prefightConditionsManager.CheckPreFightConditionsResult();
	}

	/// <summary>
	/// True when either the class condition or the specific-character condition failed.
	/// </summary>
	public bool CheckForIncompatibleZombie()
    {
        if (m_prefightConditionresult.CharacterClassRes == false ||
            m_prefightConditionresult.SpecificCharacterRes == false)
		{
			return true;
		}
		return false;
	}

	private void SetIncompatibleZombieAlert()
	{
		// The popup gets the store and try-out handlers. Whether a try-out is offered is read back
		// from the popup right after it is set up.
		m_popup = ((MainMenuUIController)m_state.MenuController).PopupManager.CreatePop("IncompatibleZombiePopup",
		                                                        ePopupType.BYGAME, true) as IncompatibleZombiePopup;
        m_popup.SetPopUp(this.OnPopupStoreClicked, OnTryOutClicked);

        m_isTryOutPossible = m_popup.IsTryOut;
        if (m_popup.IsTryOut)
        {
            m_tryOutZombieConfig = m_popup.TryOutZombieConfig;
            // The button text shows the remaining try-outs. For example, a count of 2 reads as the
            // "try out" text followed by " [ 2 ]".
            string txt = ScriptLocalization.Get("KEY_TRY_OUT", false) + " [ " + m_tryOutZombieConfig.MyZombie.TryOutCount + " ]";
            SetFightButton(txt);
        }
        
	}
	
	/// <summary>
	/// Opens the store on owned items when the player already owns a zombie of the selected type,
	/// otherwise on items to buy. It then sets the zombie highlight and tab before handing off to
	/// the manager.
	/// </summary>
	private void OnPopupStoreClicked()
	{
		m_popup.Close();
		if (GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.IsZombieOwnedOfType(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type) == true)
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.OWNED_ITEMS;
		}
		else
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.ITEMS_TO_PURCHASE;
		}
		SetGameConfigData();
		
		m_uiManager.StoreClicked();
	}

    private void OnTryOutClicked()
    {
        TryOutCalculations();
        m_uiManager.TryOutClicked();
    }

    /// <summary>
    /// The current selection is saved into TemporaryZombieConfig before being overwritten, so it
    /// can be put back later. Swapping these two steps would lose it.
    /// </summary>
    private void TryOutCalculations()
    {
        GameManager.Instance.PlayerProfile.ZombieConfigMgr.TemporaryZombieConfig = 
            GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        // The try-out config must be a PlayerZombieConfig for this cast.
        GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig = (PlayerZombieConfig)m_tryOutZombieConfig;
        // The count drops by one and is saved straight away, so each try-out tap uses up one try
        // even if the fight does not finish.
        m_tryOutZombieConfig.MyZombie.TryOutCount -= 1;
        m_tryOutZombieConfig.MyZombie.SaveTryOutCount();
    }

	/// <summary>
	/// Resets the store-entry state, then asks the store to open on the Zombies tab, highlighting
	/// the required zombie or, failing that, the required class. It leaves the tab untouched when
	/// both conditions pass.
	/// </summary>
	private void SetGameConfigData()
	{
		SecureData.MenuConfig menuConfog = SecureData.GameManager.Instance.MenuConfigObj;
		menuConfog.ResetStoreEntryConditions();
		if (m_prefightConditionresult.SpecificCharacterRes == false)
		{
			menuConfog.ZombieKeyToBeHightlightdInStore = SecureData.GameManager.Instance.CurrentFightMode.ZombieId;
			menuConfog.SelectTabInStore = eStoreTab.Zombies;
		}
		else if (m_prefightConditionresult.CharacterClassRes == false)
		{
			menuConfog.ZombieTypeToBeSelectedInStore = SecureData.GameManager.Instance.CurrentFightMode.ZombieClass;
			menuConfog.SelectTabInStore = eStoreTab.Zombies;
		}
	}

	/// <summary>
	/// When prefight screen back from store, FTUE time is counted so that rest of the screen
	/// is loaded. After the transition is done a call to this method is made.
	/// </summary>
	public void OnTransitionDone()
	{
		// Conditions are checked again because the player may have changed zombie or equipment in
		// the store.
		CreatePrefightConditionsManager();
		SetEquipmentIcons();
		bool checkEquipment = CheckAndSetIncompatibleZombi(m_showIncompabilityAlertAfterTime);
      
        // Equipment is checked only when the zombie is compatible, so the incompatible popup and
        // equipment handling do not both start.
        if(checkEquipment == false)
		{
			m_uiManager.CheckAndSetEquipment(m_prefightConditionresult);
		}
		CheckAndPlayKnucklesOnlyPrefightMsg();
		CheckAndPlayLowEnergyAnimation();
	}


	private void CheckAndPlayLowEnergyAnimation(bool a_isToPlay = true)
	{
		// Runs only when the fight costs more energy than the player has filled. m_energyPlRoot
		// must be a PrefightBattleUsestructure for the cast.
		if (m_uiManager.CurrentFight.ZombieBattleUse > m_uiManager.TotalFilledSlotsPlayer)
		{
			((PrefightBattleUsestructure)m_energyPlRoot).PlayInsufficientEnergyAnimation(m_uiManager.TotalFilledSlotsPlayer, m_uiManager.TotalPurchasedBattleSlotsPlayer, a_isToPlay);
		}
	}

	public void StopAnimation()
	{
		((PrefightBattleUsestructure)m_energyPlRoot).StopAnimation();
		// After stopping, the meter is redrawn from current totals so it does not stay on an
		// animation frame.
		m_energyPlRoot.SetBattleUseProgressMeter(m_uiManager.TotalPurchasedBattleSlotsPlayer, m_uiManager.TotalFilledSlotsPlayer);
	}

	private void CheckAndPlayKnucklesOnlyPrefightMsg()
	{
		// The popup opens for knuckles-only fights while the saved flag
		// "key_KnucklesOnlyMsgShownAtPrefight" is false.
		if (DataSaveUtility.Instance.GetBool("key_KnucklesOnlyMsgShownAtPrefight") == false &&
		    GameManager.Instance.CurrentFightMode.KnucklesOnly == eFightEquipmentPermission.YES)
		{
			
			
			KnucklesOnlyMsgPopup popup = ((MainMenuUIController)m_state.MenuController).PopupManager.CreatePop("KnucklesOnlyUnlockedMsg",
			                                                                           ePopupType.BYGAME, true) as KnucklesOnlyMsgPopup;
			
			popup.SetPopup();
		}
	}

	/// <summary>
	/// The store opens on owned items when any weapon is purchased for the selected zombie's type,
	/// otherwise on items to buy. The armor check below works from the zombie's key instead of its
	/// type.
	/// </summary>
	public void OnWeaponClicked()
	{
		if(GameManager.Instance.PlayerProfile.Inventory.WeaponMgr.IsWeaponPurchasedForZombieType(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Type))
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.OWNED_ITEMS;
		}
		else
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.ITEMS_TO_PURCHASE;
		}
		MoveToStore(eStoreTab.Weapons);
	}

	public void OnArmorClicked()
	{
		if(GameManager.Instance.PlayerProfile.Inventory.ArmorMgr.IsArmorPurchasedForZombie(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key))
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.OWNED_ITEMS;
		}
		else
		{
			GameManager.Instance.MenuConfigObj.m_purchaseDisplay = eStorePurchaseStatus.ITEMS_TO_PURCHASE;
		}
		MoveToStore(eStoreTab.Armors);
	}

	/// <summary>
	/// Clears any zombie highlight by setting "NULL" and MAX, the same values GetFightName reads as
	/// no restriction, so only the tab selection carries into the store.
	/// </summary>
	private void MoveToStore(eStoreTab a_tab)
	{
		SecureData.MenuConfig menuConfog = SecureData.GameManager.Instance.MenuConfigObj;
		menuConfog.ResetStoreEntryConditions();
		menuConfog.SelectTabInStore = a_tab;
		menuConfog.ZombieKeyToBeHightlightdInStore = "NULL";
		menuConfog.ZombieTypeToBeSelectedInStore = eZombieType.MAX;
		m_uiManager.StoreClicked();
	}

	private void SetReward(FightModeBase a_fightBase)
	{
		int rew = 0;
		// Gold wins when it is above zero, and otherwise silver is shown even if it is zero. The
		// sprite names choose the matching icon.
		if (a_fightBase.RewardOnWin.CurrencyReward.GoldCoins > 0)
		{
            rew = (int)a_fightBase.RewardOnWin.CurrencyReward.GoldCoins;
            m_fightRewardIcon.spriteName = "cash_topbar_icon";
		}
		else
		{
            rew = (int)a_fightBase.RewardOnWin.CurrencyReward.SilverCoins;
            m_fightRewardIcon.spriteName = "coin_topbar_icon";
		}

		// The base reward is scaled by the multiplier for the fight's win count and truncated. For
		// example, 100 × 1.5 shows "… 150".
		m_labFightReward.text = ScriptLocalization.Get("KEY_REWARD", false)+ " " + (int)(rew * GameManager.Instance.GetRewardMultiplier(a_fightBase.FightWins, false));
	}

	/// <summary>
	/// During the battle-use consumption animation, the top bar and Store button are disabled. The
	/// store callback is dropped so a Store tap no longer leaves the screen.
	/// </summary>
	public void HandlePrefightScreenWhileConsumptionAnim()
	{
		((MainMenuUIController)m_state.MenuController).TopBarController.EnableTopBarButton(false);
		DisableBtn(m_btnStore);
		m_onStoreClicked = null;
	}

	public void PlayVFXOnArmor()
	{
	}

	public void PlayVFXOnWeapon()
	{
	}

	private void SetDirLightRotation()
	{
		if (m_directionalLight != null)
		{
			m_directionalLight.transform.rotation = Quaternion.Euler(m_dirLightRotation);
		}
	}

	/// <summary>
	/// Fight keys "fight_4" and "fight_9" grant "brute_1" (BRUTE) and "mauler_1" (MAULER) through
	/// the zombie manager when the screen starts.
	/// </summary>
	private void ForceProvideRewardZombie()
	{
        if (GameManager.Instance.CurrentFightMode.Key == "fight_4")
        {
            GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.AutoProvideZombie("brute_1", eZombieType.BRUTE);
        }

        if (GameManager.Instance.CurrentFightMode.Key == "fight_9")
        {
            GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.AutoProvideZombie("mauler_1", eZombieType.MAULER);
        }
	}
}
