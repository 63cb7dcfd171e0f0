// Stands in for the Unity engine: Resources and TextAsset. Assets are the files in the folder Resources/
// next to the running assembly: text files (.txt .xml .csv .json .bytes .html) give a TextAsset, .prefab a
// blank GameObject asset (with the engine components or scripts the file names, one a line, such as MeshRenderer),
// .png/.jpg a blank Texture2D, and a JSON file (.json or .asset) gives a ScriptableObject when that type is
// asked for, or when the file's "m_Script" key names the class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>A text or binary data file.</summary>
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        internal TextAsset(byte[] a_bytes)
        {
            m_bytes = a_bytes;
        }

        /// <summary>The file's text.</summary>
        public string text
        {
            get { return new UTF8Encoding(false).GetString(m_bytes).TrimStart('\uFEFF'); }
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>Loads assets from the Resources folder by path (without extension); null when missing.</summary>
    public static class Resources
    {
        private static readonly string[] c_textExtensions = { ".txt", ".xml", ".csv", ".json", ".bytes", ".html", ".htm" };
        private static readonly Dictionary<string, Object> m_cache = new Dictionary<string, Object>();

        /// <summary>The asset at the path, or null.</summary>
        public static Object Load(string a_path)
        {
            return Load(a_path, typeof(Object));
        }

        /// <summary>The asset of the type at the path, or null.</summary>
        public static Object Load(string a_path, Type a_type)
        {
            if (a_type == null || !typeof(Object).IsAssignableFrom(a_type)) a_type = typeof(Object);
            string l_full = Path.Combine(AppContext.BaseDirectory, "Resources", a_path.Replace('\\', '/'));
            string l_folder = Path.GetDirectoryName(l_full);
            string l_name = Path.GetFileName(l_full);
            if (!Directory.Exists(l_folder)) return null;
            List<string> l_files = new List<string>(Directory.GetFiles(l_folder, l_name + ".*"));
            l_files.Sort(StringComparer.Ordinal);
            foreach (string l_file in l_files)
            {
                if (Path.GetFileNameWithoutExtension(l_file) != l_name) continue;
                Type l_kind = KindOf(l_file, a_type);
                if (l_kind == null || !a_type.IsAssignableFrom(l_kind)) continue;
                string l_key = l_file + "|" + l_kind.FullName;
                Object l_asset;
                if (!m_cache.TryGetValue(l_key, out l_asset))
                {
                    l_asset = Create(l_file, l_kind);
                    l_asset.m_name = l_name;
                    m_cache[l_key] = l_asset;
                }
                return l_asset;
            }
            return null;
        }

        /// <summary>The asset type a file gives for the asked type, or null.</summary>
        private static Type KindOf(string a_file, Type a_asked)
        {
            string l_ext = Path.GetExtension(a_file).ToLowerInvariant();
            if (l_ext == ".prefab") return typeof(GameObject);
            if (l_ext == ".png" || l_ext == ".jpg" || l_ext == ".jpeg") return typeof(Texture2D);
            bool l_json = l_ext == ".json" || l_ext == ".asset";
            if (l_json)
            {
                if (typeof(ScriptableObject).IsAssignableFrom(a_asked) && !a_asked.IsAbstract && a_asked != typeof(ScriptableObject))
                {
                    return ScriptableObject.ScriptTypeOf(File.ReadAllText(a_file), a_asked) ?? a_asked;
                }
                Type l_script = ScriptableObject.ScriptTypeOf(File.ReadAllText(a_file), typeof(ScriptableObject));
                if (l_script != null) return l_script;
            }
            return Array.IndexOf(c_textExtensions, l_ext) >= 0 ? typeof(TextAsset) : null;
        }

        private static Object Create(string a_file, Type a_kind)
        {
            if (a_kind == typeof(GameObject))
            {
                GameObject l_prefab = new GameObject(Path.GetFileNameWithoutExtension(a_file), false);
                foreach (string l_line in File.ReadAllLines(a_file))
                {
                    if (l_line.Trim().Length > 0) l_prefab.AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + l_line.Trim()) ?? typeof(Object).Assembly.GetType(l_line.Trim(), true));
                }
                return l_prefab;
            }
            if (a_kind == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(a_file));
            if (a_kind == typeof(Texture2D))
            {
                byte[] l_png = File.ReadAllBytes(a_file);
                bool l_isPng = l_png.Length >= 24 && l_png[1] == 'P' && l_png[2] == 'N' && l_png[3] == 'G';
                return l_isPng ? new Texture2D(ReadInt(l_png, 16), ReadInt(l_png, 20)) : new Texture2D(0, 0);
            }
            return ScriptableObject.FromJson(a_kind, File.ReadAllText(a_file));
        }

        private static int ReadInt(byte[] a_bytes, int a_at)
        {
            return (a_bytes[a_at] << 24) | (a_bytes[a_at + 1] << 16) | (a_bytes[a_at + 2] << 8) | a_bytes[a_at + 3];
        }

        /// <summary>Frees an asset (engine memory: nothing to do here).</summary>
        public static void UnloadAsset(Object a_assetToUnload)
        {
        }

        /// <summary>Frees unused assets (engine memory: nothing to do here); already done.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation l_op = new AsyncOperation();
            l_op.m_done = true;
            return l_op;
        }

        internal static void Forget()
        {
            m_cache.Clear();
        }
    }
}
