// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: values go to UnityEngine.PlayerPrefs as plain values under plain keys.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        /// <summary>How strictly saves are tied to the device.</summary>
        public enum DeviceLockLevel
        {
            None = 0
        }

        /// <summary>Saves are not tied to the device.</summary>
        public static DeviceLockLevel lockToDevice = DeviceLockLevel.None;

        /// <summary>Called when a saved value was altered outside the game; nothing is checked here, so never.</summary>
        public static Action onAlterationDetected;

        /// <summary>Called when saves from another device are found; with no device lock, never.</summary>
        public static Action onPossibleForeignSavesDetected;

        /// <summary>Keeps plain PlayerPrefs values that ACTk would otherwise migrate; values are always plain here.</summary>
        public static bool preservePlayerPrefs;

        public static void SetInt(string a_key, int a_value) { PlayerPrefs.SetInt(a_key, a_value); }
        public static int GetInt(string a_key, int a_default = 0) { return PlayerPrefs.GetInt(a_key, a_default); }
        public static void SetString(string a_key, string a_value) { PlayerPrefs.SetString(a_key, a_value); }
        public static string GetString(string a_key, string a_default = "") { return PlayerPrefs.GetString(a_key, a_default); }
        public static void SetBool(string a_key, bool a_value) { PlayerPrefs.SetInt(a_key, a_value ? 1 : 0); }
        public static bool GetBool(string a_key, bool a_default = false) { return PlayerPrefs.GetInt(a_key, a_default ? 1 : 0) == 1; }
        public static void Save() { PlayerPrefs.Save(); }
    }
}
