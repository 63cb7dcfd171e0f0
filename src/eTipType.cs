/// <summary>
/// Tip categories from 0, with MAX equal to 5, the count.
/// </summary>
public enum eTipType
{
	TIPS_LOADING,
	TIPS_STORE_ZOMBIE,
	TIPS_STORE_WEAPON,
	TIPS_STORE_ARMOR,
	BOOST,
	MAX
}
