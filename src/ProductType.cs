/// <summary>
/// What a store product gives: gold coins, silver coins or a pack of items.
/// </summary>
public enum ProductType
{
	GOLD,
	SILVER,
	PACK
}
