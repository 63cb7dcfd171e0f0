// Stand-in for the maker's RGPlugins device information helper.
using UnityEngine;

namespace RGPlugins.Utilities
{
    public static class DeviceInfoManager
    {
        /// <summary>The app's build version.</summary>
        public static string GetBuildVersion()
        {
            return Application.version;
        }
    }
}
