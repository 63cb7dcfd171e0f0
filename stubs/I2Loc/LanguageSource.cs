// Stand-in for I2 Localization's LanguageSource: the terms and their text per language, filled by Import_CSV.
using System.Collections.Generic;
using System.Text;

namespace I2.Loc
{
    /// <summary>
    /// In I2 this is a MonoBehaviour on the I2Languages prefab asset, which never sits in a scene;
    /// here it is a plain object so scene loads cannot destroy it.
    /// </summary>
    public class LanguageSource
    {
        /// <summary>Language names in column order.</summary>
        public List<string> Languages = new List<string>();

        // term -> (language -> text)
        private Dictionary<string, Dictionary<string, string>> m_terms = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Reads an I2 spreadsheet CSV (first row Key,Type,Desc,Language1,...; one row per term).
        /// Returns an error text, or an empty string on success.
        /// </summary>
        public string Import_CSV(string Category, string CSVstring, eSpreadsheetUpdateMode UpdateMode = eSpreadsheetUpdateMode.Replace, char Separator = ',')
        {
            List<string[]> l_rows = ReadCSV(CSVstring ?? string.Empty, Separator);
            if (l_rows.Count == 0 || l_rows[0].Length < 3 || l_rows[0][0] != "Key" || l_rows[0][1] != "Type" || l_rows[0][2] != "Desc")
            {
                return "Bad Spreadsheet Format.\nFirst columns should be 'Key', 'Type' and 'Desc'";
            }

            if (UpdateMode == eSpreadsheetUpdateMode.Replace)
            {
                m_terms.Clear();
                Languages.Clear();
            }

            // A language column may carry its code, as in "English [en]".
            string[] l_header = l_rows[0];
            string[] l_columnLanguage = new string[l_header.Length];
            for (int i = 3; i < l_header.Length; i++)
            {
                string l_language = l_header[i];
                int l_codeStart = l_language.IndexOf('[');
                if (l_codeStart > 0)
                {
                    l_language = l_language.Substring(0, l_codeStart);
                }
                l_language = l_language.Trim();
                if (!Languages.Contains(l_language))
                {
                    Languages.Add(l_language);
                }
                l_columnLanguage[i] = l_language;
            }

            for (int r = 1; r < l_rows.Count; r++)
            {
                string[] l_row = l_rows[r];
                if (string.IsNullOrEmpty(l_row[0]))
                {
                    continue;
                }
                string l_term = string.IsNullOrEmpty(Category) ? l_row[0] : Category + "/" + l_row[0];

                Dictionary<string, string> l_texts;
                if (m_terms.TryGetValue(l_term, out l_texts))
                {
                    if (UpdateMode == eSpreadsheetUpdateMode.AddNewTerms)
                    {
                        continue;
                    }
                }
                else
                {
                    l_texts = new Dictionary<string, string>();
                    m_terms[l_term] = l_texts;
                }

                for (int c = 3; c < l_header.Length && c < l_row.Length; c++)
                {
                    l_texts[l_columnLanguage[c]] = l_row[c];
                }
            }
            return string.Empty;
        }

        /// <summary>The term's text in a_language; false when the term or that language's text is missing.</summary>
        public bool TryGetTermTranslation(string a_term, string a_language, out string a_text)
        {
            a_text = null;
            Dictionary<string, string> l_texts;
            if (a_term == null || a_language == null || !m_terms.TryGetValue(a_term, out l_texts))
            {
                return false;
            }
            return l_texts.TryGetValue(a_language, out a_text);
        }

        /// <summary>Splits CSV text into rows of fields; quoted fields may hold separators, doubled quotes and line breaks.</summary>
        private static List<string[]> ReadCSV(string a_text, char a_separator)
        {
            List<string[]> l_rows = new List<string[]>();
            List<string> l_fields = new List<string>();
            StringBuilder l_field = new StringBuilder();
            bool l_inQuotes = false;

            for (int i = 0; i < a_text.Length; i++)
            {
                char l_char = a_text[i];
                if (l_inQuotes)
                {
                    if (l_char != '"')
                    {
                        l_field.Append(l_char);
                    }
                    else if (i + 1 < a_text.Length && a_text[i + 1] == '"')
                    {
                        l_field.Append('"');
                        i++;
                    }
                    else
                    {
                        l_inQuotes = false;
                    }
                }
                else if (l_char == '"')
                {
                    l_inQuotes = true;
                }
                else if (l_char == a_separator)
                {
                    l_fields.Add(l_field.ToString());
                    l_field.Length = 0;
                }
                else if (l_char == '\n' || l_char == '\r')
                {
                    if (l_char == '\r' && i + 1 < a_text.Length && a_text[i + 1] == '\n')
                    {
                        i++;
                    }
                    l_fields.Add(l_field.ToString());
                    l_field.Length = 0;
                    l_rows.Add(l_fields.ToArray());
                    l_fields.Clear();
                }
                else
                {
                    l_field.Append(l_char);
                }
            }

            if (l_field.Length > 0 || l_fields.Count > 0)
            {
                l_fields.Add(l_field.ToString());
                l_rows.Add(l_fields.ToArray());
            }
            return l_rows;
        }
    }
}
