// Stands in for the Unity engine: PlayerPrefs, kept in memory and written to PlayerPrefs.json under
// Application.persistentDataPath on Save() and when the player shuts down.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Saved key/value settings (int, float, string).</summary>
    public static class PlayerPrefs
    {
        /// <summary>The file's layout: one table per value type.</summary>
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store m_store;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        /// <summary>The values, read from the file on first use.</summary>
        private static Store Values
        {
            get
            {
                if (m_store == null)
                {
                    string l_path = FilePath;
                    m_store = File.Exists(l_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(l_path)) : null;
                    if (m_store == null) m_store = new Store();
                }
                return m_store;
            }
        }

        public static int GetInt(string a_key, int a_defaultValue) { int l_v; return Values.ints.TryGetValue(a_key, out l_v) ? l_v : a_defaultValue; }
        public static string GetString(string a_key, string a_defaultValue) { string l_v; return Values.strings.TryGetValue(a_key, out l_v) ? l_v : a_defaultValue; }

        public static void SetInt(string a_key, int a_value) { DeleteKey(a_key); Values.ints[a_key] = a_value; }
        public static void SetString(string a_key, string a_value) { DeleteKey(a_key); Values.strings[a_key] = a_value; }

        /// <summary>Removes the key.</summary>
        public static void DeleteKey(string a_key)
        {
            Store l_s = Values;
            l_s.ints.Remove(a_key);
            l_s.strings.Remove(a_key);
        }

        /// <summary>Writes the values to the file.</summary>
        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }

        /// <summary>Drops the in-memory copy; the next access reads the file again.</summary>
        internal static void Forget()
        {
            m_store = null;
        }
    }
}
