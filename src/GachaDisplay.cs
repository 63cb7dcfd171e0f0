/*
 * Shows the gacha draw panel and its buy or claim button. SetGachaItem asks GachaMgr for a draw
 * and reads GachaDrawList: the item whose category CatID is GachaCat1 goes to the large legendary
 * slot, and every other item is queued in three parallel lists. Update then shows those queued
 * items one at a time through m_commonGacha, one every MAXTIME seconds. SetGachaPrice sets which
 * currency the button charges, and OnClickButton checks and deducts it before asking GSC to move
 * to GachaSpin. GSC and GachaMgr must be assigned, and OnEnter or Reset must have run, before
 * ShowGacha, because Reset is what creates the lists.
 */
using UnityEngine;
using SecureData;
using I2.Loc;
using RG.POPUP;

/// <summary>
/// Gacha display.
/// </summary>
public class GachaDisplay : MonoBehaviour {

	public GachaManager GachaMgr { get; set; }

	public GachaScreenController GSC { private get; set; }

	/// <summary>
	/// Seconds each queued icon stays on screen; Update adds frame time to m_timer until it passes
	/// this value.
	/// </summary>
	[SerializeField] private float MAXTIME = 0.5f;

	#region "Private Members"
	// >>>>>>>>>>>>>>>>>>>> UI Members <<<<<<<<<<<<<<<<<<<<<<<<

	/// <summary>
	/// The tween.
	/// </summary>
	[SerializeField] private UITweener m_tweener;

	/// <summary>
	/// The label level.
	/// </summary>
	[SerializeField]  UILabel m_topLevel;	

	/// <summary>
	/// The label header.
	/// </summary>
	[SerializeField]  UILabel m_topHeader;

	/// <summary>
	/// mLegendaryText header.
	/// </summary>
	[SerializeField]  UILabel m_legendaryHeader;

	/// <summary>
	/// mLegendaryText.
	/// </summary>
	[SerializeField]  UILabel m_legendaryText;

	/// <summary>
	/// The label name.
	/// </summary>
	[SerializeField]  UILabel m_legendaryName;

	/// <summary>
	/// The icon
	/// </summary>
	[SerializeField]  UITexture m_legendaryIcon;
	[SerializeField]  UISprite m_spriteIcon;

	/// <summary>
	/// mGetNow text.
	/// </summary>
	[SerializeField]  UILabel m_getNow;

	/// <summary>
	/// The button.
	/// </summary>
	[SerializeField]  GameObject m_button;
	[SerializeField]  GameObject m_buttonFree;

	/// <summary>
	/// The m_button gold icon.
	/// </summary>
	[SerializeField]  UISprite m_buttonGoldIcon;

	/// <summary>
	/// The m_button silver icon.
	/// </summary>
	[SerializeField]  UISprite m_buttonIconSilver;

	/// <summary>
	/// The button text.
	/// </summary>
	[SerializeField]  UILabel m_buttonText;
	[SerializeField]  UILabel m_buttonFreeText;

	[SerializeField]  CommonGacha m_commonGacha;

	[SerializeField]  SelectedCard m_selectCard;

	/// <summary>
	/// currentIndex is the next position in the three parallel lists that PlayCommonIconList will
	/// show; preIndex is only ever zeroed, in Reset.
	/// </summary>
	public int currentIndex, preIndex;

	/// <summary>
	/// Written by SetGachaPrice; OnClickButton uses it to pick which balance to check, and
	/// OnPopupStoreClicked uses it to pick which store tab to open.
	/// </summary>
	public SecureData.eCurrencyType m_CurrencyTypePurchase = eCurrencyType.CURRENCY_FREE;
	#endregion
	/// <summary>
	/// Sets the legendary text.
	/// </summary>
	/// <value>The legendary text.</value>
	public string SetLegendaryText {
		set {
			m_legendaryText.text = value;
		}
	}

	/// <summary>
	/// Sets the legendary name.
	/// </summary>
	/// <value>The legendary name.</value>
	public string SetLegendaryName {
		set {
			m_legendaryName.text = value;
		}
	}
	
	/// <summary>
	/// Sets the top level.
	/// </summary>
	/// <value>The top level.</value>
	public string SetTopLevel {
		set {
			m_topLevel.text = value;
		}
	}

	/// <summary>
	/// Sets the button icon.
	/// </summary>
	/// <value>The button icon.</value>
	public string SetButtonIcon {
		set {
			m_buttonGoldIcon.spriteName = value;
		}
	}

	/// <summary>
	/// Sets the button text.
	/// </summary>
	/// <value>The button text.</value>
	public string SetButtonText {
		set {
			m_buttonText.text = value;
			// A null or empty text hides the whole paid button.
			m_button.SetActive(!string.IsNullOrEmpty(value));
		}
	}

	public string SetButtonFreeText {
		set {
			m_buttonFreeText.text = value;
			m_buttonFree.SetActive(!string.IsNullOrEmpty(value));
		}
	}

	public SecureData.eCurrencyType CurrencyTypePurchase{
		get{
			return m_CurrencyTypePurchase;
		}
	}
	/// <summary>
	/// Ons enter.
	/// </summary>
	public void OnEnter() {
		// Plain assignment replaces any earlier handler, so repeated OnEnter calls do not stack
		// clicks; OnLeave sets both back to null.
		UIEventListener.Get (m_button).onClick = OnClickButton;
		UIEventListener.Get (m_buttonFree).onClick = OnFreeClick;

		// The header key depends only on whether the canister path is exactly "Normal".
		if ("Normal".Equals (GameManager.Instance.CanisterPath)) 
		{
			m_topHeader.text = ScriptLocalization.Get("KEY_BIOHAZARD_CANNISTER");
		}
		else
		{
			m_topHeader.text = ScriptLocalization.Get("KEY_TRUKEY_BUTTON");
		}

		// Reset ends by hiding this object; ShowGacha shows it again.
		Reset ();
	}

	/// <summary>
	/// Ons the leave.
	/// </summary>
	public void OnLeave() {
		m_legendaryIcon.mainTexture = null;

		// The legendary texture is dropped first so this panel no longer holds it when unused
		// assets are unloaded.
		Resources.UnloadUnusedAssets ();

		// The lists exist only once Reset has run, so OnLeave before any Reset skips this step.
		if (m_commonIconList != null) {
			for(int i = 0; i < m_commonIconList.Count; i++) {
				m_commonIconList[i] = null;
			}
			m_commonIconList.Clear ();
			m_commonIconCategory.Clear ();
			m_spriteList.Clear ();
		}

		UIEventListener.Get (m_button).onClick = null;
		UIEventListener.Get (m_buttonFree).onClick = null;
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset() {
		// Created lazily and kept in step: index i in each list describes the same non-legendary
		// item.
		if (m_commonIconList == null) {
			m_commonIconList = new System.Collections.Generic.List<Texture> ();
			m_commonIconCategory = new System.Collections.Generic.List<eGachaItemCategory> ();
			m_spriteList = new System.Collections.Generic.List<string> ();
		}

		for(int i = 0; i < m_commonIconList.Count; i++) {
			m_commonIconList[i] = null;
		}
		m_commonIconList.Clear ();
		m_commonIconCategory.Clear ();
		m_spriteList.Clear ();

		currentIndex = preIndex = 0;
		m_timer = 0;

		m_tweener.ResetToBeginning ();
		gameObject.SetActive (false);
	}

	void Start() {}

	private float m_timer = 0;

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {

		// SetGachaItem sets m_timer to exactly MAXTIME, and the test is strictly greater, so after
		// a draw the first icon appears one frame later, not after the full interval.
		if (m_timer > MAXTIME) {
			PlayCommonIconList ();
		} else
			m_timer += Time.deltaTime;

	}
	#region "Button Events"

	/// <summary>
	/// Raises the click button event.
	/// </summary>
	/// <param name="_obj">Object.</param>
	void OnClickButton(GameObject _obj) {
		// Starts true, so any currency other than silver or gold (such as free) goes straight to
		// the spin without deducting anything.
		bool _IsPurchaseDone = true;

		CurrencyHolder _currency = GameManager.Instance.PlayerProfile.Currency;

		if (CurrencyTypePurchase == SecureData.eCurrencyType.CURRENCY_SILVER_COINS) {
			// The balance is compared with the price for the current DrawType, and
			// SubtractCurrency is given that whole pricing entry.
			if (_currency.SilverCoins >= GachaMgr.GachaPricing [GSC.DrawType].SilverCoins) {
				_currency.SubtractCurrency (GachaMgr.GachaPricing [GSC.DrawType]);
				GSC.TopBarController.SetCurrencies (GameManager.Instance.PlayerProfile.Currency, false);
			} else {
				_IsPurchaseDone = false;
				CreateInsufficientCurrencyPopup ();
			}
		} else if (CurrencyTypePurchase == SecureData.eCurrencyType.CURRENCY_GOLD_COINS) {
			if (_currency.GoldCoins >= GachaMgr.GachaPricing [GSC.DrawType].GoldCoins) {
				_currency.SubtractCurrency (GachaMgr.GachaPricing [GSC.DrawType]);
				GSC.TopBarController.SetCurrencies (GameManager.Instance.PlayerProfile.Currency, false);
			} else {
				_IsPurchaseDone = false;
				CreateInsufficientCurrencyPopup ();
			}
		}

		// After a failed check the state does not change and the analytics event is not sent.
		if (_IsPurchaseDone) {
			GSC.SetState (eGachaState.GachaSpin);
			AnalyticsEventHandler.MysterySpin (GSC.DrawType.ToString (), GameManager.Instance.GachaMgr.GachaPricing [GSC.DrawType]);
		}

	}

	/// <summary>
	/// Spins with no currency check or deduction.
	/// </summary>
	void OnFreeClick(GameObject _obj) {
		GSC.SetState (eGachaState.GachaSpin);
		AnalyticsEventHandler.MysterySpin(GSC.DrawType.ToString(), GameManager.Instance.GachaMgr.GachaPricing[GSC.DrawType]);
	}

	public void CreateInsufficientCurrencyPopup(){
		// The popup appears only at the FTUE_COMPLET stage; at any other stage a failed purchase
		// shows nothing.
		if (SecureData.GameManager.Instance.MyFtueManager.CurrentStage == SecureData.eFtuePhases.FTUE_COMPLET) {
			InsufficientCurrencyPopup _instCurrencyPopup = (InsufficientCurrencyPopup)GSC.MainUIController.PopupManager.CreatePop ("InsufficientCurrencyPopup", ePopupType.BYGAME, true);
			_instCurrencyPopup.RegisterCallbacks (new MyDelegates.DelegateVoid (OnPopupStoreClicked));
		} 
	}
	private void OnPopupStoreClicked(){
		// Before the switch, selects the store tab that matches the missing currency; for any
		// other currency the tab is left as it was.
		IAPState _IAPState = (IAPState)GSC.ParentStateMachine.GetState (SecureData.eMenuStates.IN_APP_PURCHASE_SERVER);
		switch (CurrencyTypePurchase) {
		case SecureData.eCurrencyType.CURRENCY_GOLD_COINS:
			_IAPState.SelectIAPTab = eIAPTabs.GoldCoins;
			break;
		case SecureData.eCurrencyType.CURRENCY_SILVER_COINS:
			_IAPState.SelectIAPTab = eIAPTabs.SilverCoins;
			break;
		default:
			break;
		}
		GSC.ParentStateMachine.ChangeState (SecureData.eMenuStates.IN_APP_PURCHASE_SERVER);
	}
	#endregion

	/// <summary>
	/// Shows the entry at currentIndex. ZOMBIE, WEAPON and ARMOR use the loaded texture, and every
	/// other category uses the sprite name. It then advances and restarts the timer. Past the end
	/// it only wraps to 0 and leaves the timer above MAXTIME, so the first icon shows on the next
	/// frame. With three items the order is 0, 1, 2, one frame of wrap, then 0 again.
	/// </summary>
	private void PlayCommonIconList() {
		if (currentIndex < m_commonIconCategory.Count) {
			eGachaItemCategory _cat = m_commonIconCategory [currentIndex];

			if (_cat == eGachaItemCategory.ZOMBIE || _cat == eGachaItemCategory.WEAPON || _cat == eGachaItemCategory.ARMOR) {
				m_commonGacha.SetCommonIcon = m_commonIconList [currentIndex];
				m_commonGacha.PlayTween (true, eSpriteType.ICON);
			} else {
				m_commonGacha.SetSpriteIcon = m_spriteList [currentIndex];
				m_commonGacha.PlayTween (true, eSpriteType.SPRITE);
			}
			m_commonGacha.SetTextureSize (_cat);
			currentIndex++;
			m_timer = 0;
		} else
			currentIndex = 0;
	}

	GachaItemBase m_legendry;

	/// <summary>
	/// In result mode it draws Gold from the current fight's GachaReward, and only when that id is
	/// not the string "NULL". Otherwise it draws for GSC.DrawType. Either way it then sorts
	/// GachaDrawList into the legendary slot or the icon queue.
	/// </summary>
	private void SetGachaItem(bool isResult = false) {
		m_legendry = null;

		// The level number is the integer value of the DrawType enum.
		SetTopLevel = ScriptLocalization.Get ("KEY_LEVEL").ToUpper () + " " + (int)GSC.DrawType;

		if (isResult) {
			FightModeBase _fightMode = GameManager.Instance.CurrentFightMode;
			if (_fightMode.GachaReward != "NULL") {
				GachaItemBase _GachaRwd = GameManager.Instance.FightGachaRwdMgr.GetGachaRewardByStringID (_fightMode.GachaReward);
				GachaMgr.DrawGachaItemList(eDrawType.Gold, isResult, _GachaRwd.eGachaItemCat, _GachaRwd.GachaItemID, _GachaRwd.SellPrice, _GachaRwd.SellPriceType, _GachaRwd.QuantitativeValue, _GachaRwd.ProbValue);
			}
		} else {
			GachaMgr.DrawGachaItemList(GSC.DrawType);
		}

		// Show cellection
		foreach (GachaItemBase item in GachaMgr.GachaDrawList) {
			// store gacha cat 1
			if (item.MyGachaCategory.CatID == GachaCatIDs.GachaCat1) {
				// If more than one item is GachaCat1, the last one in the list fills the legendary
				// slot.
				m_legendry = item;
			} else
				OnCreateIconList (item.IconFullPath, item.eGachaItemCat);
		}

		if (m_legendry != null)
			ShowGachaItem ();

		// Makes Update start the icon cycle almost at once instead of waiting a full interval.
		m_timer = MAXTIME;
	}

	/// <summary>
	/// Fills the data before activating the object, so the panel is already filled when its tween
	/// plays forward.
	/// </summary>
	public void ShowGacha(bool a_IsResult = false) {

		SetGachaItem (a_IsResult);

		gameObject.SetActive (true);
		m_tweener.enabled = true;
		m_tweener.Play (true);
	}

	System.Collections.Generic.List<UnityEngine.Texture> m_commonIconList;

	System.Collections.Generic.List<string> m_spriteList;

	System.Collections.Generic.List<eGachaItemCategory> m_commonIconCategory;

	/// <summary>
	/// Each call adds exactly one entry to each list. Textured categories get a loaded texture and
	/// an empty sprite name; others get a null texture and the path used as a sprite name.
	/// </summary>
	private void OnCreateIconList(string path, eGachaItemCategory _cat) {
	
		m_commonIconCategory.Add (_cat);

		if (_cat == eGachaItemCategory.ZOMBIE || _cat == eGachaItemCategory.WEAPON || _cat == eGachaItemCategory.ARMOR) {
			m_commonIconList.Add (LoadResource (path));
			m_spriteList.Add (string.Empty);
		} else {
			m_commonIconList.Add (null);
			m_spriteList.Add (path);
		}

	}

	/// <summary>
	/// An empty path clears the texture instead of trying to load it.
	/// </summary>
	private void LoadResource(UITexture a_object, string a_path) {
		if (string.IsNullOrEmpty (a_path)) {
			a_object.mainTexture = null;
		} else {
			a_object.mainTexture = AssetBundles.LoadResource (a_path) as Texture;
		}
	}

	/// <summary>
	/// Returns null for an empty path, and also when the loaded asset is not a Texture, because of
	/// the as cast.
	/// </summary>
	private Texture LoadResource(string _path) {
		if (string.IsNullOrEmpty (_path))
			return null;

		return (AssetBundles.LoadResource (_path) as Texture);
	}

	/// <summary>
	/// Fills the legendary slot by category. ZOMBIE, WEAPON and ARMOR look up the name by trimmed
	/// ID and show a texture. BOOST and cash show a sprite at its native size, and the energy types
	/// show a sprite at a fixed size. Any other category leaves the slot unchanged.
	/// </summary>
	private void ShowGachaItem() {

		switch (m_legendry.eGachaItemCat) {
		case eGachaItemCategory.ZOMBIE:
			m_spriteIcon.enabled = false;
			m_legendaryIcon.enabled = true;
			SecureData.Zombie _myzombie = (SecureData.Zombie)GameManager.Instance.WareHouse.ZombieMgr.GetZombieByKey (m_legendry.GachaItemID.Trim ());
			SetLegendaryName = ScriptLocalization.Get (_myzombie.Name).ToUpper ();
			m_legendaryIcon.mainTexture = LoadResource (m_legendry.IconFullPath);
			break;
		case eGachaItemCategory.WEAPON:
			m_spriteIcon.enabled = false;
			m_legendaryIcon.enabled = true;
			
			Equipment _myweapon = GameManager.Instance.WareHouse.WeaponMgr.GetWeaponFromKey (m_legendry.GachaItemID.Trim ());
			SetLegendaryName = ScriptLocalization.Get (_myweapon.Name).ToUpper ();
			m_legendaryIcon.mainTexture = LoadResource (m_legendry.IconFullPath);
			break;
		case eGachaItemCategory.ARMOR:
			m_spriteIcon.enabled = false;
			m_legendaryIcon.enabled = true;
			
			Equipment _Myarmour = GameManager.Instance.WareHouse.ArmorMgr.GetArmorFromKey (m_legendry.GachaItemID.Trim ());
			SetLegendaryName = ScriptLocalization.Get (_Myarmour.Name).ToUpper ();
			m_legendaryIcon.mainTexture = LoadResource (m_legendry.IconFullPath);
			break;
		case eGachaItemCategory.BOOST:
			BoostBase _MyBoost = GameManager.Instance.WareHouse.BoostMgr.GetBoostByStringID (m_legendry.GachaItemID);
			SetLegendaryName = ScriptLocalization.Get (_MyBoost.TextKeyID).ToUpper ();
			m_legendaryIcon.enabled = false;
			m_spriteIcon.enabled = true;
			m_spriteIcon.spriteName = m_legendry.IconFullPath;
			m_spriteIcon.MakePixelPerfect ();
			break;
		case eGachaItemCategory.CASH_GOLD:
			// For example, a QuantitativeValue of 50 gives "50 GOLDS".
			SetLegendaryName = m_legendry.QuantitativeValue.ToString () + " GOLDS";
			m_legendaryIcon.enabled = false;
			m_spriteIcon.enabled = true;
			m_spriteIcon.spriteName = m_legendry.IconFullPath;
			m_spriteIcon.MakePixelPerfect ();
			break;
		case eGachaItemCategory.CASH_SILVER:
			SetLegendaryName = m_legendry.QuantitativeValue.ToString () + " COINS";
			m_legendaryIcon.enabled = false;
			m_spriteIcon.enabled = true;
			m_spriteIcon.spriteName = m_legendry.IconFullPath;
			m_spriteIcon.MakePixelPerfect ();
			break;
		case eGachaItemCategory.ENERGY_FILL:
			SetLegendaryName = m_legendry.QuantitativeValue.ToString () + " ENERGY";
			m_legendaryIcon.enabled = false;
			m_spriteIcon.enabled = true;
			m_spriteIcon.spriteName = m_legendry.IconFullPath;
			// A fixed 92 by 140 size is used here instead of MakePixelPerfect.
			m_spriteIcon.SetDimensions(92, 140);
			break;
		case eGachaItemCategory.ENERGY_SLOTS:
			// ENERGY_SLOTS shows no name; the label text is set to null.
			SetLegendaryName = null;
			m_legendaryIcon.enabled = false;
			m_spriteIcon.enabled = true;
			m_spriteIcon.spriteName = m_legendry.IconFullPath;
			m_spriteIcon.SetDimensions(92, 140);
			break;
		}
	}

	/// <summary>
	/// Gold or silver shows the paid button with one matching icon and the price; for example,
	/// silver with 250 shows the silver icon and "250". Free shows the claim button with its
	/// localized text, and any other type shows the free button with its text left as it was.
	/// </summary>
	public void SetGachaPrice(SecureData.eCurrencyType _type, int val) {
		m_CurrencyTypePurchase = _type;

		switch (_type) {
		case SecureData.eCurrencyType.CURRENCY_GOLD_COINS:
			m_buttonFree.SetActive (false);
			m_button.SetActive (true);
			m_buttonGoldIcon.enabled = true;
			m_buttonIconSilver.enabled = false;
			m_buttonText.text = val.ToString ();
			break;
		case SecureData.eCurrencyType.CURRENCY_SILVER_COINS:
			m_buttonFree.SetActive (false);
			m_button.SetActive (true);
			m_buttonGoldIcon.enabled = false;
			m_buttonIconSilver.enabled = true;
			m_buttonText.text = val.ToString ();
			break;
		case SecureData.eCurrencyType.CURRENCY_FREE:
			m_buttonFree.SetActive (true);
			m_button.SetActive (false);
			m_buttonFreeText.text = ScriptLocalization.Get ("KEY_CLAIM");
			break;
		default:
			m_buttonFree.SetActive (true);
			m_button.SetActive (false);
			break;
		}
	}
}
