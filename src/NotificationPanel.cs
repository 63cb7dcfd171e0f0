using UnityEngine;

/// <summary>
/// The scene's notification panel: a list of notices, each a message with an icon sprite, made
/// from the notice prefab under the panel's grid. The panel in the loaded scene is the one
/// GetNotification gives.
/// </summary>
public class NotificationPanel : MonoBehaviour
{
	static NotificationPanel m_instance;

	[SerializeField]
	private UIGrid m_grid;

	/// <summary>A notice: a UILabel for the message and a UISprite for the icon.</summary>
	[SerializeField]
	private GameObject m_notificationPrefab;

	/// <summary>The panel of the loaded scene; null when it holds none.</summary>
	public static NotificationPanel GetNotification
	{
		get { return m_instance; }
	}

	void Awake()
	{
		m_instance = this;
	}

	void OnDestroy()
	{
		if (m_instance == this)
		{
			m_instance = null;
		}
	}

	/// <summary>
	/// Adds a notice with the message and the icon sprite at the end of the list.
	/// </summary>
	public void AddNotificationToPanel(string a_message, string a_spriteName)
	{
		GameObject l_notice = NGUITools.AddChild(m_grid.gameObject, m_notificationPrefab);
		l_notice.GetComponentInChildren<UILabel>().text = a_message;
		l_notice.GetComponentInChildren<UISprite>().spriteName = a_spriteName;
		m_grid.Reposition();
	}
}
