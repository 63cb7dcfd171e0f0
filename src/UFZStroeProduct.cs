using System;
using UnityEngine;
using SecureData;

/// <summary>
/// One product of the store, as the products asset defines it. Prices are set from the pricing
/// tool (Store.UpdatePricingToolData) and from billing (price, currency code, price label).
/// </summary>
[Serializable]
public class UFZStroeProduct
{
	/// <summary>Billing and pricing-tool id.</summary>
	public string productID;
	/// <summary>Price in real money, from billing.</summary>
	public float price;
	/// <summary>Price text with its currency sign.</summary>
	public string priceLable;
	/// <summary>ISO currency code of the real-money price.</summary>
	public string m_currencyCode;
	/// <summary>Price in gold coins.</summary>
	public int goldPrice;
	/// <summary>Price in silver coins.</summary>
	public int silverPrice;
	/// <summary>What the product gives.</summary>
	public ProductType m_productType;
	/// <summary>Free offer or paid.</summary>
	public Category m_Category;
	/// <summary>The kind of free offer (free products only).</summary>
	public FreeIAPType m_freeIapTYpe;
	/// <summary>The currency given by a coin product or a free offer.</summary>
	public eCurrencyType m_eCurrencyType;
	/// <summary>How many coins it gives.</summary>
	public int m_qtyGiven;
	/// <summary>Icon sprite.</summary>
	public string m_spriteName;
	/// <summary>The IAPStorePackID name of a pack's contents.</summary>
	public string m_contentMappingKey;
	/// <summary>Discount shown on the product, in percent (0 for none).</summary>
	public int m_offerPer;
	/// <summary>The currency the product is bought with.</summary>
	public eCurrencyType m_ProductPurchaseCostType;

	[SerializeField]
	private string m_title;
	[SerializeField]
	private string m_description;
	[SerializeField]
	private bool m_consumable = true;
	private string m_receipt = string.Empty;

	/// <summary>Localization key of the name.</summary>
	public string Title
	{
		get { return m_title; }
		set { m_title = value; }
	}

	/// <summary>Localization key of the description.</summary>
	public string Description
	{
		get { return m_description; }
		set { m_description = value; }
	}

	/// <summary>False for a product that can be bought only once.</summary>
	public bool Consumable
	{
		get { return m_consumable; }
		set { m_consumable = value; }
	}

	/// <summary>Receipt of the latest billing purchase.</summary>
	public string Receipt
	{
		get { return m_receipt; }
		set { m_receipt = value; }
	}
}
