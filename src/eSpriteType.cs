/// <summary>
/// Two sprite kinds, where ICON is 0 and therefore the default.
/// </summary>
public enum eSpriteType
{
	ICON,
	SPRITE
}
