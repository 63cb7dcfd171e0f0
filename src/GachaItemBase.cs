using SecureData;

/// <summary>
/// One prize of the gacha, from a row of a GachaConfig table ("Key,Category,ItemID,Quantity,
/// SellPrice,SellPriceType,Probability,Icon", Key being the category id or the fight reward id):
/// what it gives, its icon, its weight within its category and what a duplicate sells for. Each
/// kind of item gives itself to the player's profile.
/// </summary>
public abstract class GachaItemBase
{
	#region Variables
	GachaCategory m_gachaCategory;
	eGachaItemCategory m_itemCategory;
	string m_itemID;
	int m_quantity;
	int m_sellPrice;
	eCurrencyType m_sellPriceType;
	int m_probability;
	string m_iconPath;
	#endregion

	#region Properties
	/// <summary>The canister category the item was drawn in.</summary>
	public GachaCategory MyGachaCategory
	{
		get { return m_gachaCategory; }
	}

	public eGachaItemCategory eGachaItemCat
	{
		get { return m_itemCategory; }
	}

	/// <summary>Key of the zombie, weapon, armour or boost given; the category name for the others.</summary>
	public string GachaItemID
	{
		get { return m_itemID; }
	}

	/// <summary>How many are given (coins, boosts, energy slots, stars, sunshine).</summary>
	public int QuantitativeValue
	{
		get { return m_quantity; }
	}

	/// <summary>What a duplicate sells for, in SellPriceType.</summary>
	public int SellPrice
	{
		get { return m_sellPrice; }
	}

	public eCurrencyType SellPriceType
	{
		get { return m_sellPriceType; }
	}

	/// <summary>The item's weight within its category.</summary>
	public int ProbValue
	{
		get { return m_probability; }
	}

	/// <summary>A texture path for zombies, weapons and armours; a sprite name for the others.</summary>
	public string IconFullPath
	{
		get { return m_iconPath; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// The item a table row describes, in the category a_gachaCategory.
	/// </summary>
	public static GachaItemBase Create(GachaCategory a_gachaCategory, string[] a_row)
	{
		eGachaItemCategory l_category = Utility.ParseEnum<eGachaItemCategory>(eGachaItemCategory.BOOST, a_row[1]);
		return Create(a_gachaCategory, l_category, a_row[2], Utility.ParseStrToInt(a_row[3], 0), Utility.ParseStrToInt(a_row[4], 0),
			Utility.ParseEnum<eCurrencyType>(eCurrencyType.NONE, a_row[5]), Utility.ParseStrToInt(a_row[6], 0), a_row[7]);
	}

	/// <summary>
	/// The item of a_category's kind with the given values.
	/// </summary>
	public static GachaItemBase Create(GachaCategory a_gachaCategory, eGachaItemCategory a_category, string a_itemID, int a_quantity,
		int a_sellPrice, eCurrencyType a_sellPriceType, int a_probability, string a_iconPath)
	{
		GachaItemBase l_item;
		switch (a_category)
		{
			case eGachaItemCategory.ZOMBIE:
				l_item = new GachaItemZombie();
				break;
			case eGachaItemCategory.WEAPON:
			case eGachaItemCategory.ARMOR:
				l_item = new GachaItemEquipment();
				break;
			case eGachaItemCategory.BOOST:
				l_item = new GachaItemBoost();
				break;
			case eGachaItemCategory.CASH_GOLD:
			case eGachaItemCategory.CASH_SILVER:
				l_item = new GachaItemCash();
				break;
			case eGachaItemCategory.STAR:
				l_item = new GachaItemStars();
				break;
			case eGachaItemCategory.SUNSHINE:
				l_item = new GachaItemSunShine();
				break;
			default:
				l_item = new GachaItemEnergy();
				break;
		}
		l_item.m_gachaCategory = a_gachaCategory;
		l_item.m_itemCategory = a_category;
		l_item.m_itemID = a_itemID;
		l_item.m_quantity = a_quantity;
		l_item.m_sellPrice = a_sellPrice;
		l_item.m_sellPriceType = a_sellPriceType;
		l_item.m_probability = a_probability;
		l_item.m_iconPath = a_iconPath;
		return l_item;
	}

	/// <summary>
	/// Whether the player already has the item, so that it is sold instead of given. Items that
	/// add to an amount are never duplicates.
	/// </summary>
	public virtual bool CheckIfThisItemAlreadyExists()
	{
		return false;
	}

	/// <summary>
	/// Gives the item to the player's profile.
	/// </summary>
	public abstract void UseThisGachaItem();

	/// <summary>
	/// Pays the player the sell price in place of a duplicate.
	/// </summary>
	public void SellDuplicateItem()
	{
		GameManager.Instance.PlayerProfile.Currency.AddCurrency(m_sellPriceType, m_sellPrice);
	}
	#endregion
}
