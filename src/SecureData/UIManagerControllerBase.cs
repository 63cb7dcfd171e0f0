using UnityEngine;

namespace SecureData
{
	/// <summary>
	/// A scene MonoBehaviour that owns a UI state machine (the main menu, the lab). The states it
	/// holds get it as their UI controller.
	/// </summary>
	public abstract class UIManagerControllerBase : MonoBehaviour
	{
	}
}
