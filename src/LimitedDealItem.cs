/*
 * Fills one limited-time deal entry from a UFZStroeProduct, with SetSilverGoldItem as the entry
 * point. SetCommon hides every icon and cost block, copies the product's category and type, and
 * writes the localized labels. It then picks which price to show from the game's pricing table,
 * records that choice on the product as its purchase cost type, and shows the offer percentage
 * from a remote variable. SetSilverGoldItem then shows the icon for the product type, and
 * SetPackImage supplies a texture separately.
 */
using UnityEngine;
using System;

public class LimitedDealItem : MonoBehaviour 
{
    #region Variables

    #region SerializedField
    [SerializeField]
    private UITexture m_disableBG;

    [SerializeField]
    private UILabel m_packName;

    [SerializeField]
    private UILabel m_packNameInPopup;

    [SerializeField]
    private UILabel m_totalCoinsGiven;

    [SerializeField]
    private UILabel m_totalGoldGiven;

    [SerializeField]
    private GameObject m_offersRoot;

    [SerializeField]
    private UILabel m_offerPercent;

    [SerializeField]
    private UILabel m_RealcostLabel;

    [SerializeField]
    private UILabel m_GoldcostLabel;

    [SerializeField]
    private UILabel m_SilvercostLabel;

    [SerializeField]
    private IAPGoldSilverTypeIconController m_goldIconController;

    [SerializeField]
    private IAPGoldSilverTypeIconController m_silverIconController;

    [SerializeField]
    private IAPPackTypeIconController m_PackIconController;

    [SerializeField]
    private UIButtonScale m_buttonScale;

    /// <summary>
    /// The type fields are copied from the product in SetCommon; this class only stores them for
    /// readers.
    /// </summary>
    private ProductType m_productType;

    private FreeIAPType m_freeIapType;

    private UFZStroeProduct m_Product;
    
    [SerializeField]
    private UILabel m_packDescription;

    [SerializeField]
    private GameObject m_RealCostRoot;
    
    [SerializeField]
    private GameObject m_GoldCostRoot;
    
    [SerializeField]
    private GameObject m_SilverCostRoot;

    [SerializeField]
    private UILabel m_DealTimerText;

    [SerializeField]
    private UITexture m_packImageTexture;
    #endregion

    private Category m_productCategory = Category.FREE;

    /// <summary>
    /// Starts true and is only changed by callers through ISActive.
    /// </summary>
    private bool m_IsActive = true;
	#endregion

	#region Property
	public string RealCostLabel
	{
		get { return m_RealcostLabel.text; }
		set { m_RealcostLabel.text = value; }
	}

    public string GoldCostLabel
    {
        get { return m_GoldcostLabel.text; }
        set { m_GoldcostLabel.text = value; }
    }

    public string SilverCostLabel
    {
        get { return m_SilvercostLabel.text; }
        set { m_SilvercostLabel.text = value; }
    }

	public bool SetOfferVisibility
	{
		set 
		{
			m_offersRoot.SetActive (value);
		}
	}

	public string OfferPercent
	{
		set 
		{
			// Setting a percentage also shows the offers root, so callers need not set
			// SetOfferVisibility first.
			SetOfferVisibility = true;
			m_offerPercent.text = value;
		}
	}
	
	public string PackName
	{
		get { return m_packName.text; }
		set { m_packName.text = value; }
	}

    public string PackNameInPopup
    {
        get { return m_packNameInPopup.text; }
        set { m_packNameInPopup.text = value; }
    }

    public int TotalCoinsGiven
    {
        // Reads back the label text, so non-numeric text makes Convert.ToInt32 throw a
        // FormatException.
        get { return Convert.ToInt32(m_totalCoinsGiven.text); }
        set { m_totalCoinsGiven.text = value.ToString(); }
    }

    public int TotalGoldGiven
    {
        get { return Convert.ToInt32(m_totalGoldGiven.text); }
        set { m_totalGoldGiven.text = value.ToString(); }
    }

    public Category ProductCategory
    {
        get { return m_productCategory; }
        set { m_productCategory = value; }
    }

    public ProductType ProductType
    {
        get { return m_productType; }
        set { m_productType = value; }
    }

    public FreeIAPType FreeIAPType
    {
        get { return m_freeIapType; }
        set { m_freeIapType = value; }
    }

    public bool ISActive
    {
        get { return m_IsActive; }
        set { m_IsActive = value; }
    }

    public string DealTimerText
    {
        get { return m_DealTimerText.text; }

        set { m_DealTimerText.text = value; }
    }

	public string PackDescription
	{
		get { return m_packDescription.text; }
		set { m_packDescription.text = value; }
	}
	#endregion

    #region MONO_BEHAVIOUR
    void OnDestroy()
    {
    }
    #endregion

    #region Functions

    #region private functions

    private void reset()
    {
		// Only the icons and cost roots are hidden here; the offers root keeps whatever state it
		// had.
		m_goldIconController.SetVisibility = false;
		m_silverIconController.SetVisibility = false;
		m_PackIconController.SetVisibility = false;
        m_RealCostRoot.SetActive(false);
        m_SilverCostRoot.SetActive(false);
        m_GoldCostRoot.SetActive(false);
    }

    private void SetCommon(UFZStroeProduct a_product)
    {
        reset();

        m_Product = a_product;

        // The pricing row is looked up by product ID and decides which price block is shown below.
        var item = SecureData.GameManager.Instance.PricingItemCollection.GetItem(m_Product.productID);

        m_productCategory = a_product.m_Category;

		ProductType = a_product.m_productType;

		FreeIAPType = a_product.m_freeIapTYpe;

		// The pack name on the entry is uppercased, while the popup copy keeps the localized
		// casing.
		PackName = I2.Loc.ScriptLocalization.Get(a_product.Title).ToUpper();

		PackNameInPopup = I2.Loc.ScriptLocalization.Get(a_product.Title);

		PackDescription = I2.Loc.ScriptLocalization.Get(a_product.Description);

		// Both coin labels show the same quantity, whatever the product type.
		TotalCoinsGiven = a_product.m_qtyGiven;

        TotalGoldGiven = a_product.m_qtyGiven;


        if (item != null)
        {
            // Free products get the free cost type and no visible price. Otherwise the first
            // positive price wins, in the order real money, gold, silver. For example, Price1 0
            // and Price2 50 shows the gold block with the product's goldPrice and marks the
            // product as paid in gold. If no price is positive, no block shows and the cost type
            // is left unchanged.
            if (m_Product.m_Category == Category.FREE)
            {
                m_Product.m_ProductPurchaseCostType = SecureData.eCurrencyType.CURRENCY_FREE;
            }
            else
                if (item.Price1 > 0)
                {
                    m_RealCostRoot.SetActive(true);
                    RealCostLabel = a_product.priceLable;
                    m_Product.m_ProductPurchaseCostType = SecureData.eCurrencyType.CURRENCY_REAL_MONEY;
                }
                else
                    if (item.Price2 > 0)
                    {

                        m_GoldCostRoot.SetActive(true);
                        GoldCostLabel = m_Product.goldPrice.ToString();
                        m_Product.m_ProductPurchaseCostType = SecureData.eCurrencyType.CURRENCY_GOLD_COINS;
                    }
                    else
                        if (item.Price3 > 0)
                        {
                            m_SilverCostRoot.SetActive(true);
                            SilverCostLabel = m_Product.silverPrice.ToString();
                            m_Product.m_ProductPurchaseCostType = SecureData.eCurrencyType.CURRENCY_SILVER_COINS;
                        }
        }
        else
        {
            // Without a pricing row, only the real price label text is filled; its root stays
            // hidden from reset() and the cost type is left unchanged.
            RealCostLabel = a_product.priceLable;
        }
		float l_offerPercent = RGPlugins.PluginsManager.GetVariableValue<float>("LimitedTimeDeal_OfferPercentage");

		// A value of 25 shows "25%"; zero or less leaves the offers root as it was.
		if(l_offerPercent > 0.0f)
		{
			SetOfferVisibility = true;
			OfferPercent = l_offerPercent.ToString() + "%";
		}
    }

    public void SetSilverGoldItem(UFZStroeProduct a_product)
    {
        SetCommon(a_product);
		if (a_product.m_productType == ProductType.GOLD)
		{
			m_goldIconController.SetVisibility = true;
            m_goldIconController.PackIcon = a_product.m_spriteName;
		}
		else if (a_product.m_productType == ProductType.SILVER)
		{
			m_silverIconController.SetVisibility = true;
            m_silverIconController.PackIcon = a_product.m_spriteName;
		}
		else if (a_product.m_productType == ProductType.PACK) 
		{
			// Pack products show the pack icon without a sprite name; the image comes from
			// SetPackImage.
			m_PackIconController.SetVisibility = true;
		}
	}

    public void SetPackImage(Texture texture)
    {
        m_PackIconController.SetTexture(texture);
        m_packImageTexture.mainTexture = texture;
        // The pack texture is resized to its native pixel size.
        m_packImageTexture.MakePixelPerfect();
    }

    protected void LoadPackIcon(string a_path)
    {
        
    }

    #endregion

    #region Public functions

    public void UnloadAsset()
    {
    }

    #endregion

    #endregion
}
