/// <summary>
/// Which hands a move is for: moves of every zombie of the class, or moves done with a weapon
/// equipped. The zombie data names it in its move lists ("move,CLASS").
/// </summary>
public enum eAnimationClass
{
    WEAPON_CLASS_COMMON,
    WEAPON_CLASS_WEAPON,
    MAX
}
