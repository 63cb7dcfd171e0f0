/// <summary>
/// Kind of an owned item; upgrades subscribe to the matching level-up list by it.
/// </summary>
public enum eEntityType
{
    TYPE_ZOMBIE,
    TYPE_WEAPON,
    TYPE_ARMOR
}
