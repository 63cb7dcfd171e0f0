using System;
using System.Collections.Generic;
using UnityEngine;
using RG.POPUP;
using RGPlugins.PricingTool;
using SecureData;

/// <summary>
/// The in-app store. It prices the products of GameManager.GetStoreProductList from the pricing
/// tool (Price1 real money, Price2 gold, Price3 silver), sorts them into the gold, silver, free and
/// pack tabs, and sells them: real money through billing, coins from the player's balance, free
/// offers once each. Every finished purchase comes back through TranactionFinished, which grants
/// the product when the transaction succeeded.
/// </summary>
public class Store
{
	#region Transaction
	/// <summary>
	/// The outcome of one purchase.
	/// </summary>
	public class Transaction
	{
		/// <summary>The product bought.</summary>
		public UFZStroeProduct PurchasedProduct { get; set; }
		/// <summary>How many of it.</summary>
		public int Quantity { get; set; }
		/// <summary>The billing receipt; empty for coin purchases.</summary>
		public string Receipt { get; set; }
		/// <summary>Whether it succeeded.</summary>
		public TransactionResult Result { get; set; }
	}
	#endregion

	#region Variables
	List<UFZStroeProduct> m_goldList = new List<UFZStroeProduct>();
	List<UFZStroeProduct> m_silverList = new List<UFZStroeProduct>();
	List<UFZStroeProduct> m_freeList = new List<UFZStroeProduct>();
	List<UFZStroeProduct> m_packList = new List<UFZStroeProduct>();
	bool m_isInitialisedDataList;
	bool m_isInitialised;
	IAPStateController m_iapControl;
	InAPPStore m_billing = new InAPPStore();

	/// <summary>The store screen's popup manager.</summary>
	public PopUpManager m_popUpManager;
	/// <summary>Discounted products on the gold tab.</summary>
	public int m_NoOFGoldItemsOnOffer;
	/// <summary>Discounted products on the silver tab.</summary>
	public int m_NoOFSilverItemsOnOffer;
	/// <summary>Discounted packs on offer.</summary>
	public int m_NoOFPacksOnOffer;
	/// <summary>Called with every finished purchase; the store's own handler grants successes.</summary>
	public Action<Transaction> TranactionFinished;
	#endregion

	#region Constructors
	/// <summary>
	/// Listens to billing through InAPPStore, which turns its answers into transactions.
	/// </summary>
	public Store()
	{
		TranactionFinished += OnTranactionFinished;
		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
		Unibiller.onPurchaseCancelled += OnPurchaseCancelled;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
	}
	#endregion

	#region Properties
	/// <summary>Products of the gold tab.</summary>
	public List<UFZStroeProduct> GetGoldList
	{
		get { return m_goldList; }
	}

	/// <summary>Products of the silver tab.</summary>
	public List<UFZStroeProduct> GetSilverList
	{
		get { return m_silverList; }
	}

	/// <summary>Offers of the free tab.</summary>
	public List<UFZStroeProduct> GetFreeList
	{
		get { return m_freeList; }
	}

	/// <summary>Packs that can still be bought.</summary>
	public List<UFZStroeProduct> GetPackList
	{
		get { return m_packList; }
	}

	/// <summary>True once the products have been priced and sorted.</summary>
	public bool IsInitialisedDataList
	{
		get { return m_isInitialisedDataList; }
	}

	/// <summary>True once billing has reported its products.</summary>
	public bool IsInitialised
	{
		get { return m_isInitialised; }
		set { m_isInitialised = value; }
	}

	/// <summary>The store screen, while it exists.</summary>
	public IAPStateController IapControl
	{
		set { m_iapControl = value; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Prices every product from the pricing tool, picks the currency it is bought with (free,
	/// real money, gold, then silver) and sorts the products into the tabs.
	/// </summary>
	public void UpdatePricingToolData()
	{
		m_goldList.Clear();
		m_silverList.Clear();
		m_freeList.Clear();
		m_NoOFGoldItemsOnOffer = 0;
		m_NoOFSilverItemsOnOffer = 0;

		List<UFZStroeProduct> l_products = GameManager.Instance.GetStoreProductList;
		if (l_products == null)
			return;

		ItemCollection l_pricing = GameManager.Instance.PricingItemCollection;
		foreach (UFZStroeProduct l_product in l_products)
		{
			Item l_item = l_pricing.GetItem(l_product.productID);
			if (l_item != null)
			{
				if (l_item.Price1 > 0f)
				{
					l_product.price = l_item.Price1;
					if (string.IsNullOrEmpty(l_product.priceLable))
						l_product.priceLable = "$" + l_item.Price1.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
				}
				l_product.goldPrice = (int)l_item.Price2;
				l_product.silverPrice = (int)l_item.Price3;
			}

			if (l_product.m_Category == Category.FREE)
				l_product.m_ProductPurchaseCostType = eCurrencyType.CURRENCY_FREE;
			else if (l_product.price > 0f)
				l_product.m_ProductPurchaseCostType = eCurrencyType.CURRENCY_REAL_MONEY;
			else if (l_product.goldPrice > 0)
				l_product.m_ProductPurchaseCostType = eCurrencyType.CURRENCY_GOLD_COINS;
			else if (l_product.silverPrice > 0)
				l_product.m_ProductPurchaseCostType = eCurrencyType.CURRENCY_SILVER_COINS;
			else
				l_product.m_ProductPurchaseCostType = eCurrencyType.CURRENCY_REAL_MONEY;

			if (l_product.m_Category == Category.FREE)
			{
				m_freeList.Add(l_product);
			}
			else if (l_product.m_productType == ProductType.GOLD)
			{
				m_goldList.Add(l_product);
				if (l_product.m_offerPer > 0)
					m_NoOFGoldItemsOnOffer++;
			}
			else if (l_product.m_productType == ProductType.SILVER)
			{
				m_silverList.Add(l_product);
				if (l_product.m_offerPer > 0)
					m_NoOFSilverItemsOnOffer++;
			}
		}

		UpdatePackList();
		m_isInitialisedDataList = true;
	}

	/// <summary>
	/// Readies the store on each entry: the pack tab is rebuilt, since packs bought once or the
	/// limited-time deal may have left it.
	/// </summary>
	public void InitialisedStore()
	{
		UpdatePackList();
	}

	/// <summary>
	/// Rebuilds the pack tab (as a new list) from the packs still valid, and counts the
	/// discounted ones.
	/// </summary>
	public void UpdatePackList()
	{
		m_packList = new List<UFZStroeProduct>();
		m_NoOFPacksOnOffer = 0;

		List<UFZStroeProduct> l_products = GameManager.Instance.GetStoreProductList;
		if (l_products == null)
			return;

		IAPStorePackManager l_packManager = GameManager.Instance.IAPStorePackManager;
		foreach (UFZStroeProduct l_product in l_products)
		{
			if (l_product.m_productType == ProductType.PACK && l_product.m_Category != Category.FREE && l_packManager.isPackValid(l_product))
			{
				m_packList.Add(l_product);
				if (l_product.m_offerPer > 0)
					m_NoOFPacksOnOffer++;
			}
		}
	}

	/// <summary>
	/// Rebuilds the pack tab, on screen too when the store screen exists.
	/// </summary>
	public void recreatePackSection()
	{
		if (m_iapControl != null)
			m_iapControl.SetDataToGrid(eIAPTabs.Packs);
		else
			UpdatePackList();
	}

	/// <summary>
	/// Buys a product with the currency it costs. Real money goes to billing, whose answer comes
	/// back through TranactionFinished. Coins are taken from the balance; when they do not suffice
	/// the insufficient-currency popup offers the tab of that currency. A free offer opens its page and pays once.
	/// </summary>
	public void BuyProduct(UFZStroeProduct a_product)
	{
		switch (a_product.m_ProductPurchaseCostType)
		{
			case eCurrencyType.CURRENCY_REAL_MONEY:
				Unibiller.initiatePurchase(a_product.productID);
				break;
			case eCurrencyType.CURRENCY_GOLD_COINS:
			case eCurrencyType.CURRENCY_SILVER_COINS:
				CurrencyHolder l_cost = new CurrencyHolder(a_product.goldPrice, a_product.silverPrice);
				if (GameManager.Instance.PlayerProfile.Currency.ExecutePurchase(a_product.m_ProductPurchaseCostType, l_cost))
					FinishTransaction(a_product, TransactionResult.Successful);
				else
					ShowInsufficientCurrency(a_product.m_ProductPurchaseCostType);
				break;
			case eCurrencyType.CURRENCY_FREE:
				ClaimFreeOffer(a_product);
				break;
		}
	}

	/// <summary>
	/// Loads (once) and returns the image of a pack product.
	/// </summary>
	public Texture GetPackImage(UFZStroeProduct a_product)
	{
		IAPStorePackManager l_packManager = GameManager.Instance.IAPStorePackManager;
		IAPStorePackImageHolder l_holder;
		if (!l_packManager.IAPStorePackImageContainer.TryGetValue(a_product.m_contentMappingKey, out l_holder))
		{
			l_holder = new IAPStorePackImageHolder();
			l_holder.PackName = a_product.m_contentMappingKey;
			l_holder.PackImage = AssetBundles.LoadResource(StringIdentifier.GetPackTexturePath(l_packManager.GetPackData(a_product.m_contentMappingKey).PackImageURL)) as Texture;
			l_packManager.IAPStorePackImageContainer[a_product.m_contentMappingKey] = l_holder;
		}
		return l_holder.PackImage;
	}

	/// <summary>The product with that billing id, or null.</summary>
	public UFZStroeProduct GetProduct(string a_productID)
	{
		List<UFZStroeProduct> l_products = GameManager.Instance.GetStoreProductList;
		return l_products == null ? null : l_products.Find(p => p.productID == a_productID);
	}

	/// <summary>Back from the background: the sale tags are refreshed.</summary>
	public void OnApplicationPause(bool a_pauseStatus)
	{
		if (!a_pauseStatus)
			OnResume();
	}

	/// <summary>Focus regained: the sale tags are refreshed.</summary>
	public void OnApplicationFocus(bool a_focusStatus)
	{
		if (a_focusStatus)
			OnResume();
	}
	#endregion

	#region Private methods
	/// <summary>Billing is ready: its prices and consumable flags go onto the products.</summary>
	void OnBillerReady(UnibillState a_state)
	{
		m_billing.InitialisedProduct(Unibiller.AllPurchasableItems, GameManager.Instance.GetStoreProductList);
	}

	void OnPurchaseComplete(PurchasableItem a_item)
	{
		UFZStroeProduct l_product = GetProduct(a_item.Id);
		if (l_product != null)
			m_billing.ConsumeProduct(l_product);
	}

	void OnPurchaseCancelled(PurchasableItem a_item)
	{
		UFZStroeProduct l_product = GetProduct(a_item.Id);
		if (l_product != null)
			m_billing.PurchasedCancelled(l_product);
	}

	void OnPurchaseFailed(PurchasableItem a_item)
	{
		UFZStroeProduct l_product = GetProduct(a_item.Id);
		if (l_product != null)
			m_billing.PurchasedFailed(l_product);
	}

	/// <summary>
	/// Opens the insufficient-currency popup; its store button shows the tab of that currency.
	/// </summary>
	void ShowInsufficientCurrency(eCurrencyType a_currency)
	{
		InsufficientCurrencyPopup l_popup = (InsufficientCurrencyPopup)m_popUpManager.CreatePop("InsufficientCurrencyPopup", ePopupType.BYUSER, true);
		l_popup.RegisterCallbacks(() => m_iapControl.NavigateToGoldTab(a_currency));
	}

	void OnResume()
	{
		if (m_iapControl != null && m_isInitialisedDataList)
			m_iapControl.UpdateSaleTag();
	}

	void FinishTransaction(UFZStroeProduct a_product, TransactionResult a_result)
	{
		Transaction l_transaction = new Transaction();
		l_transaction.PurchasedProduct = a_product;
		l_transaction.Quantity = 1;
		l_transaction.Receipt = string.Empty;
		l_transaction.Result = a_result;
		TranactionFinished(l_transaction);
	}

	/// <summary>
	/// Liking, watching or following opens the page and pays the first time only; rating opens
	/// the store page. Video and offer-wall offers go through ads, which grant nothing here.
	/// </summary>
	void ClaimFreeOffer(UFZStroeProduct a_product)
	{
		string l_url = null;
		switch (a_product.m_freeIapTYpe)
		{
			case FreeIAPType.FACEBOOK_LIKE:
				l_url = StringIdentifier.URL_FB_LIKE;
				break;
			case FreeIAPType.YOU_TUBE:
				l_url = StringIdentifier.URL_YOU_TUBE;
				break;
			case FreeIAPType.TWITTER:
				l_url = StringIdentifier.URL_TWITTER;
				break;
			case FreeIAPType.RATEUS:
				Application.OpenURL(StringIdentifier.URL_RATE_US);
				return;
			default:
				return;
		}

		Application.OpenURL(l_url);
		string l_doneKey = a_product.m_freeIapTYpe.ToString();
		if (!DataSaveUtility.Instance.GetBool(l_doneKey))
		{
			DataSaveUtility.Instance.SetBool(l_doneKey, true);
			FinishTransaction(a_product, TransactionResult.Successful);
		}
	}

	/// <summary>
	/// Grants a successful purchase: coins for coin products and free offers, the contents for
	/// packs (a one-time pack then leaves the pack tab).
	/// </summary>
	void OnTranactionFinished(Transaction a_transaction)
	{
		UFZStroeProduct l_product = a_transaction.PurchasedProduct;
		if (a_transaction.Result != TransactionResult.Successful || l_product == null)
			return;

		if (l_product.m_Category != Category.FREE && l_product.m_productType == ProductType.PACK)
		{
			IAPStorePackManager l_packManager = GameManager.Instance.IAPStorePackManager;
			l_packManager.PurchaseIAPStorePack(l_product);
			if (l_packManager.isPackNonConsumable(l_product.m_contentMappingKey))
				recreatePackSection();
		}
		else
		{
			eCurrencyType l_currency = l_product.m_eCurrencyType;
			if (l_product.m_Category != Category.FREE)
				l_currency = l_product.m_productType == ProductType.GOLD ? eCurrencyType.CURRENCY_GOLD_COINS : eCurrencyType.CURRENCY_SILVER_COINS;
			GameManager.Instance.PlayerProfile.Currency.AddCurrency(l_currency, l_product.m_qtyGiven * a_transaction.Quantity);
			if (m_iapControl != null)
				m_iapControl.PlayVFX(l_currency);
		}

		if (m_iapControl != null)
			m_iapControl.updateTopBar();
	}
	#endregion
}
