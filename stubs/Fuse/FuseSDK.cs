// Stand-in for the Fuse Powered SDK: no ad network here; preload requests are printed and nothing loads.
using UnityEngine;

public static class FuseSDK
{
    /// <summary>Prints the request; no ad is loaded.</summary>
    public static void PreloadAdForZoneID(string zoneId)
    {
        Debug.Log("Fuse: preload zone " + zoneId + " (no ads here)");
    }
}
