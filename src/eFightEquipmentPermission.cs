/// <summary>
/// Whether a fight restricts an equipment slot: YES means that restriction applies (for example
/// knuckles only), NO that it does not, ANY that the fight leaves it to the player.
/// </summary>
public enum eFightEquipmentPermission
{
	YES,
	NO,
	ANY
}
