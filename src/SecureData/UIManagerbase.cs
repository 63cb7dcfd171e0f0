namespace SecureData
{
	/// <summary>
	/// The logic side of a menu area (such as the lab's LabManager), driven by its
	/// UIManagerControllerBase.
	/// </summary>
	public abstract class UIManagerbase
	{
	}
}
