/// <summary>
/// Two server kinds, with max equal to 2, their count.
/// </summary>
public enum eServerType
{
	India_Server,
	CDN_Server,
	max
}
