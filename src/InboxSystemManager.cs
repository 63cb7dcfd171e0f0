/// <summary>
/// The inbox: the menu reads the count of new rewards from the inbox service itself.
/// </summary>
public class InboxSystemManager
{
	/// <summary>
	/// Nothing to read ahead: the menu asks the inbox service when it shows the count.
	/// </summary>
	public void Initialize()
	{
	}
}
