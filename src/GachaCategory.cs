/// <summary>
/// A category of a canister's items: its id (GachaCatIDs) and the chance in percent, from
/// GachaConfig/GachaProb, that a draw of that canister gives an item of it.
/// </summary>
public class GachaCategory
{
	string m_catID;
	int m_probability;

	public GachaCategory(string a_catID, int a_probability)
	{
		m_catID = a_catID;
		m_probability = a_probability;
	}

	public string CatID
	{
		get { return m_catID; }
	}

	/// <summary>The chance in percent that a draw comes from this category.</summary>
	public int Probability
	{
		get { return m_probability; }
	}
}
