namespace SecureData
{
	/// <summary>
	/// Which items the lab lists (MenuConfig.m_purchaseDisplay). RAWCONTENT lists only owned items,
	/// ITEMS_TO_PURCHASE only unowned items on sale, ALL both. OWNED_ITEMS, which the pre-fight
	/// screen sets when the player already owns the item, is the owned-only listing. UPGRADE only
	/// changes the lab heading.
	/// </summary>
	public enum eStorePurchaseStatus
	{
		ALL,
		RAWCONTENT,
		ITEMS_TO_PURCHASE,
		UPGRADE,
		OWNED_ITEMS = RAWCONTENT
	}
}
