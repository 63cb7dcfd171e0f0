// Stand-in for the AdColony Unity SDK (2.x): no ad network here. A zone given to Configure always has a
// rewarded video "ready", but showing it plays nothing and reports at once that it was not watched, so
// nothing is ever rewarded.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    private static readonly List<string> m_zones = new List<string>();

    /// <summary>Shape of the reward callback: success, reward name, amount.</summary>
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    /// <summary>Raised when a rewarded video ends; here always as not watched.</summary>
    public static event V4VCResultDelegate OnV4VCResult;

    /// <summary>Keeps the zones; no network is contacted.</summary>
    public static void Configure(string app_version, string app_id, params string[] zone_ids)
    {
        m_zones.Clear();
        m_zones.AddRange(zone_ids);
        Debug.Log("AdColony: configured " + app_id + " (" + zone_ids.Length + " zones), no ads here");
    }

    /// <summary>Whether a rewarded video is ready in the zone: in each configured zone.</summary>
    public static bool IsV4VCAvailable(string zone_id)
    {
        return m_zones.Contains(zone_id);
    }

    /// <summary>Shows nothing and reports the video as not watched: no reward.</summary>
    public static void ShowV4VC(bool popup_result, string zone_id)
    {
        Debug.Log("AdColony: no ad to show in zone " + zone_id + ", reported as not watched");
        if (OnV4VCResult != null)
        {
            OnV4VCResult(false, string.Empty, 0);
        }
    }
}
