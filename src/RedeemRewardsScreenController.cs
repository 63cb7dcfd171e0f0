/*
 * Runs the redeem-code screen. Start wires the four button handlers and creates the reward list
 * that later steps share. Submit sends the typed code through ReedemReward.Reedem when online. The
 * callback parses the returned developer data into m_rewardList, builds one RedeemRewardItem per
 * entry under the grid, then grants each entry to the player profile.
 * GameManager.m_RedeemRewardPopupIsOn marks a visible result popup: while it is set, Escape shows
 * a toast instead of leaving, and the OK button clears it along with the list and grid.
 */
using UnityEngine;
using SecureData;
using I2.Loc;
using RGPlugins.ReedemRewardAPI;
using System.Collections.Generic;
using RG.POPUP;

public class RedeemRewardsScreenController : SecureData.UIControllerBase {
	[SerializeField]
	private GameObject m_objTopBarptr;
	[SerializeField]
	private GameObject	m_CloseBtn;		
	[SerializeField]
	private UITexture m_Right_NPC;
	[SerializeField]
	private UITexture m_Left_NPC;
	[SerializeField]
	private UITexture m_Top_Logo;
	[SerializeField]
	private UILabel m_GameURL;
	[SerializeField]
	private GameObject m_SubmittBtn;
	[SerializeField]
	private UIInput m_TextInput;
	[SerializeField]
	private GameObject	m_RedirectURL;
	[SerializeField]
	private GameObject m_ObjRewardGrid;
	[SerializeField]
	private UIGrid m_RewardGrid;
	[SerializeField]
	private GameObject m_RedeenRewardPrefab;
	[SerializeField]
	private GameObject m_ObjRewardContaner;
	[SerializeField]
	private GameObject	m_RewardPopupOkBtn;
	
	/// <summary>
	/// Filled by parseRewardData and read by PopulateReward, AddRewardToInventory and
	/// RewardPopupOkBtnClick. It is created in Start, so those calls rely on Start having run.
	/// </summary>
	private List<ItemBase> m_rewardList;
	
	private int coins;
	/// <summary>
	/// Holds the text form of the last redeem result, or "null", for the log line at the end of
	/// OnReedemProcessResult.
	/// </summary>
	private string reedemResult;
	
	// Use this for initialization	
	private void Start () {
		UIEventListener.Get(m_CloseBtn).onClick+=CloseBtnClick;
		UIEventListener.Get(m_SubmittBtn).onClick += SubmittBtnClick;
		UIEventListener.Get(m_RedirectURL).onClick += RedirectURLBtnClick;
		UIEventListener.Get(m_RewardPopupOkBtn).onClick += RewardPopupOkBtnClick;
		
		m_rewardList = new List<ItemBase>();
	}

	// Update is called once per frame
	private void Update () {
		// Escape returns to the main menu only while no reward or no-reward popup is open.
		// Otherwise it shows the back-key toast and stays on this screen.
		if(Input.GetKeyUp(KeyCode.Escape) && !GameManager.m_RedeemRewardPopupIsOn){
			((MainMenuUIController)(((RedeemRewardsScreenState)m_stateBase).MenuController)).StateMachine.ChangeState((uint)eMenuStates.MAIN_MENU);
		}else if (Input.GetKeyUp (KeyCode.Escape) && GameManager.m_RedeemRewardPopupIsOn) {
			GameManager.Instance.ShowBackKeyToast();
		}
	}
	
	public void DisableTopBar()
	{
		m_objTopBarptr.SetActive(false);
	}
	
	public void EnableTopBar()
	{
		m_objTopBarptr.SetActive(true);
	}
	
	public override void OnUpdate(float factor, bool isFinished)
	{
	}
	
	public override void OnEnterAnimationStart()
	{
	}
	
	public override void OnEnterAnimationEnd()
	{
	}
	
	public override void OnLeaveAnimationStart()
	{
	}
	
	public override void OnLeaveAnimationEnd()
	{
	}
	
	public void SetUpScreen(){
		// Each entry clears the typed code, hides the reward container and resets the popup flag,
		// so a visit never starts with an old result on screen.
		m_TextInput.value = null;
		m_ObjRewardContaner.SetActive(false);
		GameManager.m_RedeemRewardPopupIsOn = false;
		LoadTexture ();
	}
	
	public void LoadTexture()
	{
		m_Right_NPC.mainTexture = AssetBundles.LoadResource(StringIdentifier.GetNPCPath("npc1_Lucrezia"), typeof(Texture)) as Texture;
		m_Left_NPC.mainTexture = AssetBundles.LoadResource(StringIdentifier.GetNPCPath("npc8_Temple"), typeof(Texture)) as Texture;
		m_Top_Logo.mainTexture = AssetBundles.LoadResource("UI/UITextures/game_logo", typeof(Texture)) as Texture;
	}
	
	public void Reset()
	{
		UnloadTexture();
	}
	
	public void UnloadTexture()
	{
		// The textures are unloaded first and the references nulled afterwards, so the UITextures
		// stop pointing at assets that are no longer loaded.
		Resources.UnloadAsset(m_Right_NPC.mainTexture);
		Resources.UnloadAsset(m_Left_NPC.mainTexture);
		Resources.UnloadAsset(m_Top_Logo.mainTexture);
		
		m_Right_NPC.mainTexture = null;
		m_Left_NPC.mainTexture = null;
		m_Top_Logo.mainTexture = null;
	}
	
	private void CloseBtnClick(GameObject obj ){		
		((MainMenuUIController)(((RedeemRewardsScreenState)m_stateBase).MenuController)).StateMachine.ChangeState((uint)eMenuStates.MAIN_MENU);				
	}
	
	private void SubmittBtnClick(GameObject obj) {
		Debug.LogError("==SubmittBtnClick=="+m_TextInput.value);
		// When offline, the code is not sent. A single-button popup shows the localized
		// network-error title and the offline message instead.
		if (Utility.CheckInternetConnection ()) {
			ReedemReward.Reedem (m_TextInput.value, OnReedemProcessResult);
		} else {
			RedeemScreen_OneBtnPopup popup = (RedeemScreen_OneBtnPopup)((MainMenuUIController)(((RedeemRewardsScreenState)m_stateBase).MenuController)).PopupManager.CreatePop ("Redeem_SingletxtPopup",ePopupType.BYUSER,true);
			popup.SetTitle = ScriptLocalization.Get("KEY_NETWORK_ERROR");
			popup.SetMessage = ScriptLocalization.Get("KEY_OFFLINE");
		}
	}
	
	/// <summary>
	/// Clears all per-redeem state: the popup flag, the visible container, the list, and any item
	/// objects instantiated under the grid. The next successful redeem then starts from an empty
	/// grid.
	/// </summary>
	private void RewardPopupOkBtnClick(GameObject obj){
		GameManager.m_RedeemRewardPopupIsOn = false;
		m_ObjRewardContaner.SetActive(false);
		m_rewardList.Clear();
		if(m_ObjRewardGrid.transform.childCount>0){
			Utility.DeleteChildObject(m_ObjRewardGrid.transform);
		}
	}
	
	private void RedirectURLBtnClick(GameObject obj) {
		Application.OpenURL ("http://games.example/zdm/zombie_death_match.php");		
	}
	
	public void MySubmitFunction()
	{
		Debug.Log("I typed: " + UIInput.current.value);
	}
	
	public void OnChange()
	{
		Debug.Log("==change in the field");
	}
	
	/// <summary>
	/// Rewards are granted only for a non-null result that is neither already collected nor an
	/// error; any other non-null result opens the no-reward popup. An exception while parsing,
	/// building or granting is logged and skips the remaining steps, and in that case the popup
	/// flag is not set.
	/// </summary>
	void OnReedemProcessResult(ReedemRewardData result){		
		if (result != null) {
			try{
				if(!result.IsCollected && !result.IsError){					
					parseRewardData(result.DeveloperData);
					PopulateReward();
					AddRewardToInventory();
					GameManager.m_RedeemRewardPopupIsOn = true;
				}
				else {
					RedeemScreen_NoReward popup = (RedeemScreen_NoReward) ((MainMenuUIController)(((RedeemRewardsScreenState)m_stateBase).MenuController)).PopupManager.CreatePop ("RedeemScreen_Noreward",ePopupType.BYUSER,true);
					GameManager.m_RedeemRewardPopupIsOn = true;
				}
			}catch(System.Exception e){
				Debug.LogException(e);
			}
			reedemResult = result.ToString();
		}
		else{
			reedemResult = "null";
		}
		
		Debug.LogError ("reedemResult  " + reedemResult);
	}
	
	
	/// <summary>
	/// The data is read as comma-separated triples of category, key and quantity. For example,
	/// "BOOST,KEY,3,CURRENCY,CURRENCY_GOLD_COINS,50" gives 6 tokens, so rangeCount is 2 and two
	/// items are made. Tokens beyond a multiple of three are ignored, and a single token yields an
	/// empty list.
	/// </summary>
	private void parseRewardData(string rewardString){
		m_rewardList.Clear();
		
		string[] rewardTokens = rewardString.Trim().Split(',');
		
		if (rewardTokens != null && rewardTokens.Length > 1) {
			int rangeCount = rewardTokens.Length/3;
			for(int i=0;i<rangeCount;i++){
				ItemBase itemBase = new ItemBase();
				// The category token must name an IAPStorePackItemCatagery member and the quantity
				// must convert to an int. Otherwise an exception propagates to the catch in
				// OnReedemProcessResult.
				itemBase.ItemCatagary = (IAPStorePackItemCatagery) System.Enum.Parse(typeof(IAPStorePackItemCatagery),rewardTokens[(i*3) ]);
				itemBase.ItemKey = rewardTokens[(i*3)+1].Trim();
				itemBase.ItemQuantity = System.Convert.ToInt32(rewardTokens[(i*3)+2]);
				m_rewardList.Add(itemBase);
			}			
		}
	}
	
	/// <summary>
	/// The container is shown only when there is at least one reward. Each entry gets its own
	/// prefab instance, configured by SetItem and parented under the grid, and the grid is laid out
	/// once after all are added.
	/// </summary>
	private void PopulateReward(){
		if(m_rewardList.Count>0){
			m_ObjRewardContaner.SetActive(true);
		}
		for(int i=0;i<m_rewardList.Count;i++){
			GameObject rewardObj = (GameObject)Instantiate(m_RedeenRewardPrefab);
			RedeemRewardItem reward = rewardObj.GetComponent<RedeemRewardItem>();
			reward.SetItem(m_rewardList[i]);
			Utility.AddChildObject(m_ObjRewardGrid,rewardObj);
		}
		m_RewardGrid.Reposition();
	}
	
	/// <summary>
	/// Runs after PopulateReward on the same list. It applies each reward to the profile and then
	/// logs an analytics claim event with the entered code, one event per item.
	/// </summary>
	public void AddRewardToInventory(){
		PlayerProfile playerProfile = GameManager.Instance.PlayerProfile;
		for(int i=0;i<m_rewardList.Count;i++){
			
			ItemBase itemBase = m_rewardList[i];
			
			string currencyType_Temp = string.Empty;
			string prevCurrency = string.Empty;
			
			switch(itemBase.ItemCatagary){
				case IAPStorePackItemCatagery.CURRENCY:
					eCurrencyType currencyType = (eCurrencyType)System.Enum.Parse (typeof(eCurrencyType), itemBase.ItemKey);
					prevCurrency = AnalyticsEventHandler.GetCurrencyBalance (currencyType).ToString ();
					// Currency is added to the profile's balance, after which the top bar plays
					// the gain effect for that currency type and refreshes.
					GameManager.Instance.PlayerProfile.Currency.AddCurrency(currencyType, itemBase.ItemQuantity);
					((MainMenuUIController)m_stateBase.MenuController).TopBarController.PlayCurrencyGainVFX(currencyType);
					((MainMenuUIController)m_stateBase.MenuController).UpdateTopBar();
					currencyType_Temp = ((int)currencyType).ToString();
					break;
				case IAPStorePackItemCatagery.ZOMBIE:
					// A found zombie is unlocked, marked purchased, and its health, damage and
					// three special upgrades are set from level-5 keys built from the item key.
					// This requires SpecialList to hold at least three entries.
					Zombie zombie = (Zombie) playerProfile.Inventory.ZombieMgr.GetZombieByKey(itemBase.ItemKey);
					if (zombie != null) {
						zombie.IsLocked = false;
						zombie.IsPurchased = true;
						zombie.SetUpgradeFromKey(itemBase.ItemKey+"_HealthUpgrade_level_5");
						zombie.SetUpgradeFromKey(itemBase.ItemKey+"_DamageUpgrade_level_5");
						zombie.SpecialList[0].SetUpgradeFromKey(itemBase.ItemKey+"_Special_moves_sp_1level_5");
						zombie.SpecialList[1].SetUpgradeFromKey(itemBase.ItemKey+"_Special_moves_sp_2level_5");
						zombie.SpecialList[2].SetUpgradeFromKey(itemBase.ItemKey+"_Special_moves_sp_3level_5");
		            	}
					break;
				case IAPStorePackItemCatagery.ZOMBIE_ARMOR:
					Equipment armor = playerProfile.Inventory.ArmorMgr.GetArmorFromKey(itemBase.ItemKey);
					if ( armor != null) {
						GameManager.Instance.SkipArmorFtue();
						armor.IsLocked = false;
						armor.IsPurchased = true;
						// The armor is set to its level-0 upgrade, then equipped on the zombie
						// config named by armor.ZombieKey, and that equipment is saved.
						armor.SetUpgradeFromKey(itemBase.ItemKey + "_upgrade_level_0");
						PlayerZombieConfig zombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(armor.ZombieKey);
						zombieConfig.SetEquippedArmorFromKey(armor.Key);
						zombieConfig.SaveEquippedArmor();
					}
					break;
				case IAPStorePackItemCatagery.ZOMBIE_WEAPON:
					Equipment weaponItem = playerProfile.Inventory.WeaponMgr.GetWeaponFromKey(itemBase.ItemKey);
					if (weaponItem != null) {
						GameManager.Instance.SkipWeaponFtue();
						weaponItem.IsLocked = false;
						weaponItem.IsPurchased = true;
					}
					break;
				case IAPStorePackItemCatagery.BOOST:
					// The boost is found by string id in the player inventory and purchased
					// ItemQuantity times before the boost FTUE is skipped.
					GameManager.Instance.PlayerProfile.Inventory.BoostMgr.GetBoostByStringID(itemBase.ItemKey).PurchaseThisBoost(itemBase.ItemQuantity);
					GameManager.Instance.SkipBoostFTUE();
					break;
				case IAPStorePackItemCatagery.ENERGY_SLOTS:
					// Energy slots grow by ItemQuantity, while the fill case below ignores the
					// quantity and fills the slots. Both refresh the top bar's energy display.
					GameManager.Instance.PlayerProfile.AddBattleUseSlots(itemBase.ItemQuantity);
					((MainMenuUIController)m_stateBase.MenuController).TopBarController.SetPlayerEnergy();
					break;
				case IAPStorePackItemCatagery.ENERGY_FILL:
					GameManager.Instance.PlayerProfile.MakeBattleUSeSlotFull();
					((MainMenuUIController)m_stateBase.MenuController).TopBarController.SetPlayerEnergy();
					break;
			}
			AnalyticsEventHandler.Redeem_ClaimReward (itemBase, m_TextInput.value);
		}
	}
}
