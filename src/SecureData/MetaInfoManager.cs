using System.Collections.Generic;

namespace SecureData
{
    /// <summary>
    /// Holds the lists of data file names (one list per eMetaInfo kind), read from the text files
    /// under StringIdentifier.PATH_META_INFO, one name a line.
    /// </summary>
    public class MetaInfoManager
    {
        #region Variables
        /// <summary>
        /// File of each kind, in eMetaInfo order.
        /// </summary>
        static readonly string[] m_fileNames = { "WeaponList", "ArmorList" };

        Dictionary<eMetaInfo, List<string>> m_fileNameLists;
        #endregion

        #region Constructors
        public MetaInfoManager()
        {
            m_fileNameLists = new Dictionary<eMetaInfo, List<string>>();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Reads every list. Blank lines and lines starting with "#" are skipped.
        /// </summary>
        public void Init()
        {
            m_fileNameLists.Clear();
            for (int i = 0; i < (int)eMetaInfo.MAX; i++)
            {
                List<string> l_names = new List<string>();
                foreach (string[] l_row in TextReaderBase.ReadRows(StringIdentifier.PATH_META_INFO + m_fileNames[i]))
                {
                    l_names.Add(l_row[0]);
                }
                m_fileNameLists.Add((eMetaInfo)i, l_names);
            }
        }

        /// <summary>
        /// The names listed for a kind; an empty list before Init or for an unknown kind.
        /// </summary>
        public List<string> GetFileNameList(eMetaInfo a_info)
        {
            List<string> l_names;
            if (m_fileNameLists.TryGetValue(a_info, out l_names))
            {
                return l_names;
            }
            return new List<string>();
        }
        #endregion
    }
}
