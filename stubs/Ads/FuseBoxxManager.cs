// Stand-in for the Fuse rewarded-ad wrapper: no ad network here; an ad request shows nothing and grants nothing.
using UnityEngine;

public class FuseBoxxManager
{
    private static FuseBoxxManager m_instance;

    /// <summary>The wrapper, made on first use.</summary>
    public static FuseBoxxManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new FuseBoxxManager();
            }
            return m_instance;
        }
    }

    /// <summary>Prints the request; no ad plays and no reward follows.</summary>
    public void OnShowAdd(string a_zoneId, bool a_isRewarded)
    {
        Debug.Log("Fuse: no ad to show in zone " + a_zoneId);
    }
}
