/// <summary>
/// Three UI animation phases; COMING is 0 and therefore the default.
/// </summary>
internal enum eUIAnimStates
{
	COMING,
	ONSCREEN,
	LEAVING
}
