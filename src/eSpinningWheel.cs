/// <summary>
/// Three wheel tiers from 0, with None at -1 and Max at 3.
/// </summary>
public enum eSpinningWheel
{
	None = -1,
	Bronze,
	Silver,
	Gold,
	Max
}
