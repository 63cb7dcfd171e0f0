// Stand-in for the maker's RGPlugins remote-config, pricing and analytics plug-in. There is no server here; it reads
// local files in its place: src/Resources/RemoteConfig/RemoteVariables.txt (remote variables),
// src/Resources/RemoteConfig/PricingTool.csv (pricing tool items) and src/Resources/<path> (GetFileData).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using RGPlugins.PricingTool;

namespace RGPlugins
{
    public static class PluginsManager
    {
        private static Dictionary<string, string> m_variables;
        private static List<string> m_sentEvents = new List<string>();

        /// <summary>Analytics events sent, as "name=value", oldest first.</summary>
        public static List<string> SentEvents
        {
            get { return m_sentEvents; }
        }

        /// <summary>The remote variable's value; "" when the server has no such variable.</summary>
        public static string GetVariableValue(string a_key)
        {
            if (m_variables == null)
            {
                m_variables = ReadVariables();
            }
            string l_value;
            return m_variables.TryGetValue(a_key, out l_value) ? l_value : string.Empty;
        }

        /// <summary>The remote variable converted to T; default(T) when missing or unreadable.</summary>
        public static T GetVariableValue<T>(string a_key)
        {
            string l_value = GetVariableValue(a_key);
            try
            {
                return l_value == string.Empty ? default(T) : (T)Convert.ChangeType(l_value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return default(T);
            }
        }

        /// <summary>Prints and records the event; nothing is sent.</summary>
        public static void SendAnalyticsEvent(string a_eventName, string a_value)
        {
            m_sentEvents.Add(a_eventName + "=" + a_value);
            Debug.Log("Analytics: " + a_eventName + " = " + a_value);
        }

        /// <summary>Every pricing tool item (Key,Price1,Price2,Price3,Price4,Extra_1,Extra_2 rows).</summary>
        public static ItemCollection GetAllPricingToolItems()
        {
            ItemCollection l_items = new ItemCollection();
            TextAsset l_csv = Resources.Load("RemoteConfig/PricingTool") as TextAsset;
            if (l_csv == null)
            {
                return l_items;
            }

            string[] l_lines = l_csv.text.Split('\n');
            // The first line is the header.
            for (int i = 1; i < l_lines.Length; i++)
            {
                string[] l_cells = l_lines[i].Trim().Split(',');
                if (l_cells[0] == string.Empty)
                {
                    continue;
                }
                l_items.Add(new Item(l_cells[0], ReadPrice(l_cells, 1), ReadPrice(l_cells, 2), ReadPrice(l_cells, 3), ReadPrice(l_cells, 4),
                    l_cells.Length > 5 ? l_cells[5] : string.Empty, l_cells.Length > 6 ? l_cells[6] : string.Empty));
            }
            return l_items;
        }

        /// <summary>The text of the file at a_relativePath under Resources; "" when there is none.</summary>
        public static string GetFileData(string a_relativePath)
        {
            int l_extension = a_relativePath.LastIndexOf('.');
            string l_path = l_extension > a_relativePath.LastIndexOf('/') ? a_relativePath.Substring(0, l_extension) : a_relativePath;
            TextAsset l_file = Resources.Load(l_path) as TextAsset;
            return l_file != null ? l_file.text : string.Empty;
        }

        private static float ReadPrice(string[] a_cells, int a_index)
        {
            float l_price;
            return a_index < a_cells.Length && float.TryParse(a_cells[a_index], NumberStyles.Float, CultureInfo.InvariantCulture, out l_price) ? l_price : 0f;
        }

        /// <summary>Reads "key=value" lines; '#' starts a comment line.</summary>
        private static Dictionary<string, string> ReadVariables()
        {
            Dictionary<string, string> l_variables = new Dictionary<string, string>();
            TextAsset l_file = Resources.Load("RemoteConfig/RemoteVariables") as TextAsset;
            if (l_file == null)
            {
                return l_variables;
            }
            foreach (string l_rawLine in l_file.text.Split('\n'))
            {
                string l_line = l_rawLine.Trim();
                int l_equals = l_line.IndexOf('=');
                if (l_line.StartsWith("#") || l_equals <= 0)
                {
                    continue;
                }
                l_variables[l_line.Substring(0, l_equals).Trim()] = l_line.Substring(l_equals + 1).Trim();
            }
            return l_variables;
        }
    }
}
