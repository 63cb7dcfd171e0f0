// Stand-in for the maker's RGPlugins server inbox: no server here, so the inbox is always empty.
namespace RGPlugins.InboxSystem
{
    public static class InboxSystem
    {
        /// <summary>Number of unread rewards in the server inbox; none here.</summary>
        public static int GetNewRewardCount()
        {
            return 0;
        }
    }
}
