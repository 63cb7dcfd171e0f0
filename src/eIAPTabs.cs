/// <summary>
/// The tabs of the IAP store. Each StoreScreen shows the products of one tab.
/// </summary>
public enum eIAPTabs
{
	GoldCoins,
	SilverCoins,
	FreeCoins,
	Packs,
	MoreGames
}
