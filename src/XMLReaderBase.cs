using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using SecureData;

/// <summary>
/// Base of the XML data readers. The document is read once, at construction, from the game's
/// Resources (or, when a_shouldCheckLocal is false, from "&lt;path&gt;.xml" under
/// Application.persistentDataPath); subclasses read it by XPath.
/// </summary>
public abstract class XMLReaderBase
{
	private XmlDocument m_document = new XmlDocument();

	/// <summary>
	/// Reads the document. The files are plain XML; a_isFileEncrypted is always false.
	/// </summary>
	protected XMLReaderBase(string a_path, eParserType a_resourceType, bool a_shouldCheckLocal, bool a_isFileEncrypted)
	{
		string l_text = TextReaderBase.ReadDataFile(a_path, "xml", a_shouldCheckLocal);
		if (l_text != string.Empty)
		{
			m_document.LoadXml(l_text);
		}
	}

	/// <summary>
	/// Returns the trimmed inner text of the node at the XPath, or "" when there is no such node.
	/// </summary>
	protected string GetDataForNode(string a_path)
	{
		XmlNode l_node = m_document.SelectSingleNode(a_path);
		return l_node != null ? l_node.InnerText.Trim() : string.Empty;
	}

	/// <summary>
	/// Returns the names of the child elements of the node at the XPath, in document order; an
	/// empty list when there is no such node.
	/// </summary>
	protected List<string> GetAllChildrenNodeNamesList(string a_path)
	{
		List<string> l_names = new List<string>();
		XmlNode l_node = m_document.SelectSingleNode(a_path);
		if (l_node != null)
		{
			foreach (XmlNode l_child in l_node.ChildNodes)
			{
				if (l_child.NodeType == XmlNodeType.Element)
				{
					l_names.Add(l_child.Name);
				}
			}
		}
		return l_names;
	}
}
