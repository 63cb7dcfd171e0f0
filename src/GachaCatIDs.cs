/// <summary>
/// The category ids of the GachaConfig tables that the screens single out.
/// </summary>
public static class GachaCatIDs
{
	/// <summary>The featured (rarest) category, shown apart from the others.</summary>
	public const string GachaCat1 = "GachaCat1";
}
