/*
 * Parses the comma-separated pack data text held by the TextReaderBase into pack definitions keyed
 * by pack ID. Each non-comment line gives a pack ID, a pack type and an image URL, followed by
 * item triples of category, key and quantity.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

namespace SecureData
{
    [System.Serializable]
    public class IAPStorePaclInfoReader:TextReaderBase
    { 
        public IAPStorePaclInfoReader(string a_filePath,
                            string a_fileName,
                            eFileExtension a_fileExt,
                            eParserType a_parserType,
                            bool a_shouldCheckResource)
            :base(a_filePath, a_fileName, a_fileExt, a_parserType, a_shouldCheckResource)
	    { 
                    }
        ~IAPStorePaclInfoReader()
        { 
                    }
        public Dictionary<IAPStorePackID, IAPStorePackDefination> GetAllIAPStorePacks()
        {
            Dictionary<IAPStorePackID, IAPStorePackDefination> l_temp = new Dictionary<IAPStorePackID, IAPStorePackDefination>();

            // A blank file yields null rather than an empty dictionary, which leaves the manager's
            // pack container null.
            if (FileData.Trim() == string.Empty)
            {
                return null;
            }
            string[] allLines = FileData.Trim().Split('\n');
            foreach (string li in allLines)
            {
                // Only lines whose first character is # are treated as comments, since this check
                // runs before trimming.
                if (!li.StartsWith("#"))
                {
                    string[] parts = li.Trim().Split(',');

                    // Lines with a single field, such as empty lines, are skipped without creating
                    // a pack.
                    if (parts != null && parts.Length > 1)
                    {
                        IAPStorePackDefination l_packDef = new IAPStorePackDefination();
                        IAPStorePackID l_PackID = (IAPStorePackID)Enum.Parse(typeof(IAPStorePackID), parts[0]);
                        l_packDef.PackID = l_PackID;
                        IAPStorePackType l_packType = (IAPStorePackType)Enum.Parse(typeof(IAPStorePackType), parts[1]);
                        l_packDef.StorePackType = l_packType;
                        l_packDef.PackImageURL = parts[2].Trim();
                        // For example, 9 fields give (9 - 3) / 3 = 2 items; fields past the last
                        // full triple are ignored, so 10 fields also give 2.
                        int l_packItemCount = (parts.Length - 3) / 3;
                        for (int i = 0; i < l_packItemCount; i++)
                        {
                            ItemBase l_packItem = new ItemBase();
                            l_packItem.ItemCatagary = (IAPStorePackItemCatagery)Enum.Parse(typeof(IAPStorePackItemCatagery), parts[i * 3 + 3]);
                            l_packItem.ItemKey = parts[i * 3 + 4].Trim();
                            l_packItem.ItemQuantity = Convert.ToInt32(parts[i * 3 + 5]);
                            l_packDef.PackItemList.Add(l_packItem);
                        }
                        // A repeated pack ID makes Add throw ArgumentException, ending the whole
                        // parse.
                        l_temp.Add(l_PackID, l_packDef);
                    }
                }
            }
            return l_temp;
        }
    };
}
