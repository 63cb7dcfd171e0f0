using UnityEngine;

/// <summary>
/// The stamp on a class fight's icon on the league map.
/// </summary>
public class ClassStampController : MonoBehaviour
{
	[SerializeField]
	private GameObject m_stamp;

	/// <summary>
	/// Shows or hides the stamp.
	/// </summary>
	public bool SetStamp
	{
		set { m_stamp.SetActive(value); }
	}
}
