/*
 * Persists the three notification toggles of a NotificationSettings instance as booleans through
 * DataUtility, and reads them back when NotificationSettings.Init runs.
 */
using UnityEngine;

[System.Serializable]
public class NotificationDataManager : DataHandlerBase
{

	private NotificationSettings m_notification;

	private string m_autoPost;

	private string m_upgrade;

	private string m_energy;

	// Use this for initialization
	public NotificationDataManager (NotificationSettings a_notification) : base ()
	{
		m_notification = a_notification;

		// The keys are fixed strings and do not depend on the instance, so every
		// NotificationDataManager reads and writes the same three stored values.
		m_autoPost = "_autoPost";

		m_upgrade = "_upgrade";

		m_energy = "_energy";
	}

	~NotificationDataManager ()
	{

	}

	public void SaveAutpPost ()
	{
		DataUtility.SetBool (m_autoPost, m_notification.AutoPost);
	}

	public void SaveUpgrade ()
	{
		DataUtility.SetBool (m_upgrade, m_notification.Upgrade);
	}

	public void SaveEnergy ()
	{
		DataUtility.SetBool (m_energy, m_notification.Energy);
	}

	public bool GetAutpPost ()
	{
		// A toggle that was never saved reads as true, so each notification starts enabled.
		return DataUtility.GetBool (m_autoPost, true);
	}

	public bool GetUpgrade ()
	{
		return DataUtility.GetBool (m_upgrade, true);
	}

	public bool GetEnergy ()
	{
		return DataUtility.GetBool (m_energy, true);
	}
}
