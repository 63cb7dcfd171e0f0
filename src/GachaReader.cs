/*
 * Reads gacha text data by passing its path, name, extension and parser type to TextReaderBase
 * with a true flag.
 */
using SecureData;
using UnityEngine;

public class GachaReader : TextReaderBase
{

    public GachaReader(string a_filePath, string a_fileName, eFileExtension a_fileExt, SecureData.eParserType a_parserType)
        : base(a_filePath, a_fileName, a_fileExt, a_parserType, true)
	{

    }

    ~GachaReader()
    {
		
    }
}
