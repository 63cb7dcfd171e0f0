/// <summary>
/// Store item states, with Max equal to 7, the state count.
/// </summary>
public enum eStoreItemState
{
	OwnedCompatible,
	NonPurchased,
	Locked,
	OwnedNonCompatible,
	Equiped,
	Offer,
	upgrade,
	Max
}
