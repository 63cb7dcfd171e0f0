/*
 * Lists in-app store packs, pack item categories, boost kinds, class matchups and currency kinds.
 */
namespace SecureData
{
	public enum IAPStorePackID
	{
		None = -1,
		StarterPackA,
		StarterPackB,
		StarterPackC,
		ChampionsBundle,
		PowerBundle,
		PowerZap1,
		PowerZap2,
		PowerZap3,
		BoostPack,
		Max
	}
	public enum IAPStorePackItemCatagery
	{
		None = -1,
		CURRENCY,
		ZOMBIE,
		ZOMBIE_WEAPON,
		ZOMBIE_ARMOR,
		BOOST,
		ENERGY_FILL,
		ENERGY_SLOTS,
		Max
	}
	public enum eBoostType
	{
		HEALTHBOOST,
		DOUBLEDAMAGE,
		REFLEXBOOST,
		INVINCIBILITY,
		ORGAN_DONAR,
		SPECIALBOOST,
		/// <summary>
		/// MAX is pinned at 999, so it is not a count of boosts.
		/// </summary>
		MAX = 999
	}
	public enum eClassAdvantageType
	{
		ADVANTAGE,
		DIS_ADVANTAGE,
		NUTRAL,
		MAX
	}
	/// <summary>
	/// The values are explicit and out of declaration order. Silver is 1 and gold is 3, nothing
	/// takes 2, and MAX is 6 rather than a member count.
	/// </summary>
	public enum eCurrencyType
	{
		NONE = 0,
		CURRENCY_GOLD_COINS = 3,
		CURRENCY_SILVER_COINS = 1,
		CURRENCY_REAL_MONEY = 4,
		CURRENCY_FREE = 5,
		MAX = 6
	}
}
