using System;
using SecureData;
using I2.Loc;

/// <summary>
/// The local reminders of the game. When the game goes to the background it schedules, on the phone's
/// local-notification service, a reminder for each upgrade still being delivered (a zombie's health,
/// a weapon's damage, an armor's protection) and one for the moment the brain power is full again,
/// each only when NotificationSettings allows that kind. When the game comes back they are cancelled.
/// </summary>
public class LocalNotificationManager
{
	private GameManager m_gameManager;

	/// <summary>
	/// Takes the game manager directly, as it is built inside GameManager's constructor.
	/// </summary>
	public LocalNotificationManager(GameManager a_gameManager)
	{
		m_gameManager = a_gameManager;
	}

	/// <summary>
	/// On pause, schedules the reminders the settings allow; on resume, only cancels them.
	/// </summary>
	public void OnApplicationPause(bool a_pauseStatus)
	{
		LocalNotification.CancelAllNotifications();
		if (!a_pauseStatus)
		{
			return;
		}

		NotificationSettings l_settings = new NotificationSettings();
		l_settings.Init();
		PlayerProfile l_profile = m_gameManager.PlayerProfile;

		if (l_settings.Upgrade)
		{
			foreach (Zombie l_zombie in l_profile.Inventory.ZombieMgr.ZombieCollection.Values)
			{
				ScheduleDelivery(l_zombie.NextHealthUpgrade, StringIdentifier.KEY_ZOMBIE_HEALTH_UPGRADE_NOTOFICATION);
			}
			foreach (EquipmentBase l_weapon in l_profile.Inventory.WeaponMgr.WeaponCollection.Values)
			{
				ScheduleDelivery(((Equipment)l_weapon).NextUpgrade, StringIdentifier.KEY_WEAPON_DAMAGE_UPGRADE_NOTIFICATION);
			}
			foreach (EquipmentBase l_armor in l_profile.Inventory.ArmorMgr.ArmorCollection.Values)
			{
				ScheduleDelivery(((Equipment)l_armor).NextUpgrade, StringIdentifier.KEY_ARMOR_PROTECTION_UPGRADE_NOTIFICATION);
			}
		}

		// One slot comes back per refill timer: full after the running timer and one more timer per
		// further empty slot.
		int l_emptySlots = l_profile.CurrentLevelTotalSlots - l_profile.BrainPowerFilledSlots;
		if (l_settings.Energy && l_emptySlots > 0)
		{
			double l_seconds = l_profile.GetRefilTimerRemaining() + (l_emptySlots - 1) * l_profile.CurrentBrainPower.RefilTimer;
			Schedule(l_seconds, StringIdentifier.KEY_ZOMBIE_BRAIN_POWER_FILLED);
		}
	}

	/// <summary>
	/// A reminder for the end of an upgrade's delivery: one bought and not yet delivered.
	/// </summary>
	private void ScheduleDelivery(UpgradeBase a_upgrade, string a_messageKey)
	{
		if (a_upgrade != null && a_upgrade.IsPurchased && !a_upgrade.IsDelivered)
		{
			Schedule(a_upgrade.DeliveryTimeRemaining, a_messageKey);
		}
	}

	private void Schedule(double a_seconds, string a_messageKey)
	{
		LocalNotification.SendNotification(TimeSpan.FromSeconds(a_seconds), ScriptLocalization.Get(a_messageKey));
	}
}
