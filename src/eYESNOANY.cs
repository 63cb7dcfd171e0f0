/// <summary>
/// YES is 0, so the default value is YES, not ANY.
/// </summary>
public enum eYESNOANY
{
	YES,
	NO,
	ANY
}
