/// <summary>
/// The views of the gacha screen: the three 3D canisters, the chosen canister's prizes and price,
/// the spin, and the card of the item won. None is the state before any.
/// </summary>
public enum eGachaState
{
	None,
	Object3D,
	GachaUi,
	GachaSpin,
	GachaSelection
}
