/*
 * Tests two notification paths, each starting from a new data folder and a launch through
 * GameBoot. The first checks that a clicked reward push adds its currency only once and that the
 * reward survives a quit and relaunch. The second checks that pausing the engine loop queues local
 * reminders for what is due and allowed by NotificationSettings, and that resuming clears them.
 */
using System.Linq;
using RGPlugins.PushNotification;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>Push rewards and the local reminders scheduled when the game goes to the background.</summary>
public class NotificationTests
{
    [Fact]
    public void AClickedPushGrantsItsRewardsOnce()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameBoot.Quit();
        GameBoot.Launch(3);
        // The holder is kept and read after each push, so the rewards are expected on this same
        // CurrencyHolder object.
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        int l_gold = l_currency.GoldCoins;
        int l_silver = l_currency.SilverCoins;

        // A clicked payload with both currencies pays both: gold rises by 5 and silver by 250.
        RGPushNotification.onRewardNotificationOpened(new PushNotificationData("{\"CURRENCY_GOLD_COINS\": 5, \"CURRENCY_SILVER_COINS\": 250}", true));
        Assert.Equal(l_gold + 5, l_currency.GoldCoins);
        Assert.Equal(l_silver + 250, l_currency.SilverCoins);

        // Only a click pays; a payload with no reward, or that is not JSON, pays nothing.
        RGPushNotification.onRewardNotificationOpened(new PushNotificationData("{\"CURRENCY_GOLD_COINS\": 5}", false));
        RGPushNotification.onRewardNotificationOpened(new PushNotificationData("{\"message\": \"hello\"}", true));
        RGPushNotification.onRewardNotificationOpened(new PushNotificationData("hello", true));
        // Gold is still only 5 above the start, so none of the three later payloads paid again.
        Assert.Equal(l_gold + 5, l_currency.GoldCoins);

        // After a relaunch the silver is read from the new profile, so the reward has to have been
        // saved.
        GameBoot.Quit();
        GameBoot.Launch(3);
        Assert.Equal(l_silver + 250, GameManager.Instance.PlayerProfile.Currency.SilverCoins);
    }

    [Fact]
    public void PausingSchedulesTheRemindersTheSettingsAllow()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        UpgradeBase l_upgrade = l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_1").NextHealthUpgrade;
        // Unlocking and buying brute_1's next health upgrade is what makes its reminder due.
        l_upgrade.IsLocked = false;
        l_upgrade.IsPurchased = true;
        // Two slots short of full, so the energy reminder is due after two refills: with a
        // RefilTimer of 300 the delay falls between 599 and 600 seconds.
        l_profile.BrainPowerFilledSlots = l_profile.CurrentLevelTotalSlots - 2;
        int l_refill = l_profile.CurrentBrainPower.RefilTimer;

        EngineLoop.SendApplicationPause(true);
        Assert.Equal(new[] { "Your zombie's health upgrade is ready!", "Your zombie's brain power is full again!" }, LocalNotification.Pending.Select(n => n.Message));
        // The one-second window allows for time passing between scheduling and reading the delay.
        Assert.InRange(LocalNotification.Pending[0].Delay.TotalSeconds, 59, 60);
        Assert.InRange(LocalNotification.Pending[1].Delay.TotalSeconds, 2 * l_refill - 1, 2 * l_refill);
        EngineLoop.SendApplicationPause(false);
        Assert.Empty(LocalNotification.Pending);

        // A fresh instance turns the upgrade reminder off for the next pause, so the test expects
        // the setting to be stored outside the instance.
        new NotificationSettings().Upgrade = false;
        EngineLoop.SendApplicationPause(true);
        Assert.Equal(new[] { "Your zombie's brain power is full again!" }, LocalNotification.Pending.Select(n => n.Message));

        NotificationSettings l_settings = new NotificationSettings();
        l_settings.Init();
        l_settings.Energy = false;
        l_settings.Upgrade = true;
        // There is no resume before this pause, yet only one reminder is pending, so a pause
        // replaces the queue rather than adding to it.
        EngineLoop.SendApplicationPause(true);
        Assert.Equal(new[] { "Your zombie's health upgrade is ready!" }, LocalNotification.Pending.Select(n => n.Message));
    }
}
