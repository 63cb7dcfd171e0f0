// Stand-in for the ad waterfall model: no ad networks here, so nothing listens for reward results.
using System;

public class WaterFallModel
{
    private static WaterFallModel m_instance;

    /// <summary>Told whether a rewarded ad was shown; no waterfall runs here, so it stays null.</summary>
    public Action<bool> ShowRewardAction;

    /// <summary>The model, made on first use.</summary>
    public static WaterFallModel Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new WaterFallModel();
            }
            return m_instance;
        }
    }
}
