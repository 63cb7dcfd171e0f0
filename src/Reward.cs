using SecureData;

/// <summary>
/// What a fight result or a challenge pays: gold and silver coins, XP and stars.
/// </summary>
public class Reward
{
	#region Variables
	private CurrencyHolder m_currencyReward;
	private int m_xpReward;
	private int m_starReward;
	#endregion

	/// <summary>
	/// A reward of a_gold gold coins, a_silver silver coins, a_xp XP and a_stars stars.
	/// </summary>
	public Reward(int a_gold, int a_silver, int a_xp, int a_stars)
	{
		m_currencyReward = new CurrencyHolder(a_gold, a_silver);
		m_xpReward = a_xp;
		m_starReward = a_stars;
	}

	#region Properties
	/// <summary>
	/// The gold and silver coins.
	/// </summary>
	public CurrencyHolder CurrencyReward
	{
		get { return m_currencyReward; }
	}

	/// <summary>
	/// The XP.
	/// </summary>
	public int XpReward
	{
		get { return m_xpReward; }
		set { m_xpReward = value; }
	}

	/// <summary>
	/// The stars.
	/// </summary>
	public int StarReward
	{
		get { return m_starReward; }
		set { m_starReward = value; }
	}
	#endregion
}
