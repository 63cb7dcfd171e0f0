// Stand-in for the maker's RGPlugins promo-code server: codes and their rewards come from
// src/Resources/RemoteConfig/RedeemCodes.txt ("CODE|Category,Key,Qty,..." lines, '#' comments); each code pays out once,
// and the redeemed codes are kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RGPlugins.ReedemRewardAPI
{
    public static class ReedemReward
    {
        private const string REDEEMED_CODES_PREF = "RGPlugins_RedeemedCodes";

        /// <summary>
        /// Answers through a_callback: the code's reward the first time, IsCollected once redeemed,
        /// IsError for an unknown code.
        /// </summary>
        public static void Reedem(string a_code, Action<ReedemRewardData> a_callback)
        {
            string l_code = (a_code ?? string.Empty).Trim().ToUpperInvariant();
            List<string> l_redeemed = new List<string>(PlayerPrefs.GetString(REDEEMED_CODES_PREF, string.Empty).Split('|'));
            string l_reward;
            ReedemRewardData l_result;

            if (!ReadCodes().TryGetValue(l_code, out l_reward))
            {
                l_result = new ReedemRewardData(string.Empty, false, true);
            }
            else if (l_redeemed.Contains(l_code))
            {
                l_result = new ReedemRewardData(string.Empty, true, false);
            }
            else
            {
                l_redeemed.Add(l_code);
                PlayerPrefs.SetString(REDEEMED_CODES_PREF, string.Join("|", l_redeemed.ToArray()).Trim('|'));
                PlayerPrefs.Save();
                l_result = new ReedemRewardData(l_reward, false, false);
            }

            if (a_callback != null)
            {
                a_callback(l_result);
            }
        }

        private static Dictionary<string, string> ReadCodes()
        {
            Dictionary<string, string> l_codes = new Dictionary<string, string>();
            TextAsset l_file = Resources.Load("RemoteConfig/RedeemCodes") as TextAsset;
            if (l_file == null)
            {
                return l_codes;
            }
            foreach (string l_rawLine in l_file.text.Split('\n'))
            {
                string l_line = l_rawLine.Trim();
                int l_bar = l_line.IndexOf('|');
                if (l_bar > 0 && !l_line.StartsWith("#"))
                {
                    l_codes[l_line.Substring(0, l_bar).Trim().ToUpperInvariant()] = l_line.Substring(l_bar + 1).Trim();
                }
            }
            return l_codes;
        }
    }
}
