// Stand-in for the maker's RGPlugins push notification payload.
namespace RGPlugins.PushNotification
{
    public class PushNotificationData
    {
        public PushNotificationData(string a_dataForDeveloper, bool a_isPushMsgClicked)
        {
            DataForDeveloper = a_dataForDeveloper;
            IsPusgMsgClicked = a_isPushMsgClicked;
        }

        /// <summary>The developer's JSON payload.</summary>
        public string DataForDeveloper { get; private set; }
        /// <summary>Whether the user opened the notification by tapping it.</summary>
        public bool IsPusgMsgClicked { get; private set; }
    }
}
