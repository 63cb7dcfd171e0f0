/// <summary>
/// How one entry of an AnimationsCustom list animates its object when its time comes. None only
/// fires the entry's event.
/// </summary>
public enum eAnimationType
{
	None,
	/// <summary>
	/// Plays every UITweener on the entry's object forward.
	/// </summary>
	Tween
}
