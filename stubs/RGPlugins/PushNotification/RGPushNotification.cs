// Stand-in for the maker's RGPlugins push notification service: no push service here, so nothing arrives.
using System;

namespace RGPlugins.PushNotification
{
    public static class RGPushNotification
    {
        /// <summary>Called when a reward notification is opened; no notification ever arrives here.</summary>
        public static Action<PushNotificationData> onRewardNotificationOpened;
    }
}
