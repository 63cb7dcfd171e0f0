/// <summary>
/// Extension of a data file read by TextReaderBase.
/// </summary>
public enum eFileExtension
{
	txt,
	csv
}
