/*
 * Keeps the three notification toggles in memory and writes each one to storage as soon as its
 * property is set. Each write goes through a short-lived NotificationDataManager built around this
 * instance, and Init loads all three values back.
 */
using UnityEngine;

[System.Serializable]
public class NotificationSettings
{

	bool m_autoPost;

	bool m_upgrade;

	bool m_energy;

	// Use this for initialization
	public NotificationSettings ()
	{
		
	}

	public bool AutoPost {
		get {
			return m_autoPost;
		}
		set {
			m_autoPost = value;

			// The field is assigned before saving because the data manager reads the value back
			// through this property.
			SaveAutoPost ();
		}
	}

	public bool Upgrade {
		get {
			return m_upgrade;
		}
		set {
			m_upgrade = value;

			SaveUpgrade ();
		}
	}

	public bool Energy {
		get {
			return m_energy;
		}
		set {
			m_energy = value;

			SaveEnergy ();
		}
	}

	~NotificationSettings ()
	{

	}

	public void Init ()
	{
		NotificationDataManager l_notificationManager = new NotificationDataManager (this);

		// Init assigns the fields rather than the properties, so loading does not trigger a save
		// of each value.
		m_autoPost = l_notificationManager.GetAutpPost ();

		m_upgrade = l_notificationManager.GetUpgrade ();

		m_energy = l_notificationManager.GetEnergy ();
	}

	public void SaveAutoPost ()
	{
		NotificationDataManager l_notificationManager = new NotificationDataManager (this);

		l_notificationManager.SaveAutpPost ();	
	}

	public void SaveUpgrade ()
	{
		NotificationDataManager l_notificationManager = new NotificationDataManager (this);

		l_notificationManager.SaveUpgrade ();	
	}

	public void SaveEnergy ()
	{
		NotificationDataManager l_notificationManager = new NotificationDataManager (this);

		l_notificationManager.SaveEnergy ();	
	}
}
