// Stand-in for Prime31's Flurry analytics plug-in: prints the calls and sends nothing.
using UnityEngine;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        /// <summary>Ends the analytics session.</summary>
        public static void onEndSession()
        {
            Debug.Log("Flurry: end session");
        }
    }
}
