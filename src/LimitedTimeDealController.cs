using System;
using SecureData;
using UnityEngine;

/// <summary>
/// The limited-time deal of the home screen. The deals are the pricing tool's rows
/// LimitedTimeDeal_1, LimitedTimeDeal_2, ... (Extra_1 the store's pack product, Extra_2 its hours),
/// offered in turn: a deal starts when the home screen checks for it with no deal on, runs on a
/// timer that survives restarts, and ends when it is bought (IAPStorePackManager.PurchaseIAPStorePack
/// clears it) or when its timer ends. Its cell shows the pack with the remote offer percentage.
/// </summary>
public class LimitedTimeDealController : MonoBehaviour
{
	#region Variables
	private const string c_dealRowKey = "LimitedTimeDeal_";
	private const string c_isOnKey = "LimitedTimeDealisOn";
	private const string c_packNameKey = "LimitedTimeDealPackName";
	private const string c_packNumberKey = "LimitedTimeDealPackNumber";

	/// <summary>
	/// The home screen's deal button, shown while a deal is on; a tap opens the deal popup.
	/// </summary>
	[SerializeField]
	private GameObject m_dealButton;

	[SerializeField]
	private GameObject m_dealPopup;

	[SerializeField]
	private LimitedDealItem m_dealItem;

	[SerializeField]
	private GameObject m_buyButton;

	[SerializeField]
	private GameObject m_closeButton;

	private UFZStroeProduct m_product;

	private string m_timerKey;
	#endregion

	#region Unity methods
	void Start()
	{
		UIEventListener.Get(m_dealButton).onClick = OnDealClicked;
		UIEventListener.Get(m_buyButton).onClick = OnBuyClicked;
		UIEventListener.Get(m_closeButton).onClick = OnCloseClicked;
	}

	/// <summary>
	/// Shows the time left, hours:minutes:seconds.
	/// </summary>
	void Update()
	{
		if (m_product != null)
		{
			TimeSpan l_left = TimeSpan.FromSeconds(GameManager.Instance.TimerMgr.GetTimeRemainingInSeconds(m_timerKey));
			m_dealItem.DealTimerText = string.Format("{0:00}:{1:00}:{2:00}", (int)l_left.TotalHours, l_left.Minutes, l_left.Seconds);
		}
	}

	/// <summary>
	/// The deal's timer outlives the screen: it keeps no callback into it, and the next check
	/// gives it one again.
	/// </summary>
	void OnDestroy()
	{
		if (m_product != null)
		{
			GameManager.Instance.TimerMgr.RegisterTimeEvent(m_timerKey, null, TimerManager.eUnitType.SECONDS, 1);
		}
		GameManager.Instance.IAPStorePackManager.m_oneTimeDealPurchased = null;
		GameManager.m_LimitedTimeDealPopupOpen = false;
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Starts the next deal when none is on, then shows the deal that is on, if any. A newly started
	/// deal opens its popup.
	/// </summary>
	public void CheckForTheOffer()
	{
		DataSaveUtility l_save = DataSaveUtility.Instance;
		bool l_isNew = !l_save.GetBool(c_isOnKey) && StartNextDeal();
		if (!l_save.GetBool(c_isOnKey))
		{
			return;
		}

		m_product = GameManager.Instance.GetIAPStore.GetProduct(l_save.GetString(c_packNameKey));
		m_timerKey = l_save.GetString(c_packNameKey) + "_" + l_save.GetInt(c_packNumberKey);
		if (m_product == null || !GameManager.Instance.TimerMgr.IsKeyExist(ref m_timerKey))
		{
			OnDealTimeOver();
			return;
		}
		// The saved timer keeps its end time and gets its callback back.
		GameManager.Instance.TimerMgr.RegisterTimeEvent(m_timerKey, OnDealTimeOver, TimerManager.eUnitType.SECONDS, 1);
		GameManager.Instance.IAPStorePackManager.m_oneTimeDealPurchased = HideDeal;

		// Billing is readied as the store screen readies it, so the deal can be bought from here.
		if (!Unibiller.Initialised && Utility.CheckInternetConnection())
		{
			Unibiller.Initialise();
		}
		m_dealItem.SetSilverGoldItem(m_product);
		m_dealItem.SetPackImage(GameManager.Instance.GetIAPStore.GetPackImage(m_product));
		m_dealButton.SetActive(true);
		if (l_isNew)
		{
			OnDealClicked(m_dealButton);
		}
	}
	#endregion

	#region Private methods
	/// <summary>
	/// Starts the deal row after the last one offered, when the pricing tool has it: it is saved as
	/// on, with its product and number, and its timer starts.
	/// </summary>
	bool StartNextDeal()
	{
		DataSaveUtility l_save = DataSaveUtility.Instance;
		int l_number = l_save.GetInt(c_packNumberKey) + 1;
		RGPlugins.PricingTool.Item l_row = GameManager.Instance.PricingItemCollection.GetItem(c_dealRowKey + l_number);
		if (l_row == null)
		{
			return false;
		}
		l_save.SetBool(c_isOnKey, true);
		l_save.SetString(c_packNameKey, l_row.Extra_1);
		l_save.SetInt(c_packNumberKey, l_number);
		GameManager.Instance.TimerMgr.RegisterTimeEvent(l_row.Extra_1 + "_" + l_number, OnDealTimeOver, TimerManager.eUnitType.HOURS, Utility.ParseStrToInt(l_row.Extra_2), true);
		return true;
	}

	/// <summary>
	/// The deal's time is up: it is over and leaves the home screen.
	/// </summary>
	void OnDealTimeOver()
	{
		DataSaveUtility.Instance.SetBool(c_isOnKey, false);
		HideDeal();
	}

	/// <summary>
	/// Hides the deal button and popup; called too when the deal is bought.
	/// </summary>
	void HideDeal()
	{
		m_product = null;
		m_dealButton.SetActive(false);
		OnCloseClicked(m_closeButton);
	}

	void OnDealClicked(GameObject a_button)
	{
		m_dealPopup.SetActive(true);
		GameManager.m_LimitedTimeDealPopupOpen = true;
	}

	void OnCloseClicked(GameObject a_button)
	{
		m_dealPopup.SetActive(false);
		GameManager.m_LimitedTimeDealPopupOpen = false;
	}

	/// <summary>
	/// Buys the deal's pack through the store.
	/// </summary>
	void OnBuyClicked(GameObject a_button)
	{
		GameManager.Instance.GetIAPStore.BuyProduct(m_product);
	}
	#endregion
}
