/// <summary>
/// The gacha canisters. The value is the level the gacha screen shows (Bronze is level 1), and the
/// name is the canister's table file under GachaConfig/.
/// </summary>
public enum eDrawType
{
	Bronze = 1,
	Silver = 2,
	Gold = 3
}
