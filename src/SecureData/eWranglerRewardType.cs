namespace SecureData
{
    /// <summary>
    /// Kind of reward given on reaching a wrangler level.
    /// </summary>
    public enum eWranglerRewardType
    {
        CURRENCY,
        GET_SPIN
    }
}
