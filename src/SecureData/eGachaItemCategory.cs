namespace SecureData
{
	/// <summary>
	/// What a gacha item gives; the names are the Category column of the GachaConfig tables.
	/// </summary>
	public enum eGachaItemCategory
	{
		ZOMBIE,
		WEAPON,
		ARMOR,
		BOOST,
		CASH_GOLD,
		CASH_SILVER,
		ENERGY_FILL,
		ENERGY_SLOTS,
		STAR,
		SUNSHINE
	}
}
