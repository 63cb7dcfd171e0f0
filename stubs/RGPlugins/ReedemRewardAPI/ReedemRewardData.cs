// Stand-in for the maker's RGPlugins promo-code answer.
namespace RGPlugins.ReedemRewardAPI
{
    public class ReedemRewardData
    {
        public ReedemRewardData(string a_developerData, bool a_isCollected, bool a_isError)
        {
            DeveloperData = a_developerData;
            IsCollected = a_isCollected;
            IsError = a_isError;
        }

        /// <summary>The code's reward: "Category,Key,Qty" triples, comma separated.</summary>
        public string DeveloperData { get; private set; }
        /// <summary>The code was already redeemed.</summary>
        public bool IsCollected { get; private set; }
        /// <summary>The code is unknown.</summary>
        public bool IsError { get; private set; }

        public override string ToString()
        {
            return "IsError=" + IsError + " IsCollected=" + IsCollected + " DeveloperData=" + DeveloperData;
        }
    }
}
