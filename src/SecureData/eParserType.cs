namespace SecureData
{
	/// <summary>
	/// Where a reader's data file comes from.
	/// </summary>
	public enum eParserType
	{
		/// <summary>
		/// The game's own data, shipped in Resources.
		/// </summary>
		GAME_VAR_DATA
	}
}
