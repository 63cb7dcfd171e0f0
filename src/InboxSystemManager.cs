/// <summary>
/// Keeps the count of inbox rewards not yet seen, read from the inbox service.
/// </summary>
public class InboxSystemManager
{
	private int m_newRewardCount = 0;

	/// <summary>
	/// Inbox rewards not yet seen, as of the last Initialize.
	/// </summary>
	public int NewRewardCount
	{
		get { return m_newRewardCount; }
	}

	/// <summary>
	/// Reads the count of new inbox rewards.
	/// </summary>
	public void Initialize()
	{
		m_newRewardCount = RGPlugins.InboxSystem.InboxSystem.GetNewRewardCount();
	}
}
