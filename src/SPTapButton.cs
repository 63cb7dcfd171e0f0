/// <summary>
/// The tab of one special move on the zombie stats screen.
/// </summary>
public class SPTapButton : TabButton
{
	/// <summary>
	/// Shows the tab as the one selected.
	/// </summary>
	public void Highlight()
	{
		if (!Toggled)
		{
			Toggle();
		}
	}
}
