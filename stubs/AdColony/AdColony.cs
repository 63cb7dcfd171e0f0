// Stand-in for the AdColony Unity SDK (2.x): no ad network here, so no ad is ever ready, shown or rewarded.
using UnityEngine;

public static class AdColony
{
    /// <summary>Shape of the reward callback: success, reward name, amount.</summary>
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    /// <summary>Raised when a rewarded video ends; never, since none is shown.</summary>
    public static event V4VCResultDelegate OnV4VCResult;

    /// <summary>Prints the set-up; no network is contacted.</summary>
    public static void Configure(string app_version, string app_id, params string[] zone_ids)
    {
        Debug.Log("AdColony: configured " + app_id + " (" + zone_ids.Length + " zones), no ads here");
    }

    /// <summary>Whether a rewarded video is ready in the zone; never here.</summary>
    public static bool IsV4VCAvailable(string zone_id)
    {
        return false;
    }

    /// <summary>Shows nothing and grants nothing.</summary>
    public static void ShowV4VC(bool popup_result, string zone_id)
    {
        Debug.Log("AdColony: no ad to show in zone " + zone_id);
    }
}
