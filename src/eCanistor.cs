/// <summary>
/// The gacha canisters as the screen's model slots know them: the value is the slot index of the
/// canister's model in Gacha3DObj and GachaSpin.
/// </summary>
public enum eCanistor
{
	BRONZE = 0,
	SILVER = 1,
	GOLD = 2
}
