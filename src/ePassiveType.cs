/// <summary>
/// What a passive ability (or an immunity to one) acts on in a fight: the special gauge, basic or
/// special damage taken, health, or extra damage dealt.
/// </summary>
public enum ePassiveType
{
    NONE,
    GAUGE,
    BASIC_DAMAGE,
    SPECIAL_DAMAGE,
    HEALTH,
    ADDITIONAL_DAMAGE
}
