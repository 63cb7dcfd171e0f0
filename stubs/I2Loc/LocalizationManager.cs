// Stand-in for I2 Localization's LocalizationManager: the language sources, the current language and term look-up.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public delegate void OnLocalizeCallback();

        /// <summary>Raised by LocalizeAll; I2 also relocalizes its Localize components there, none of which exist here.</summary>
        public static event OnLocalizeCallback OnLocalizeEvent;

        private static List<LanguageSource> m_sources;
        private static string m_currentLanguage;

        /// <summary>
        /// Every language source. In Unity the first one is the I2Languages resource; here it is made on first
        /// access from the game's localization CSV resource.
        /// </summary>
        public static List<LanguageSource> Sources
        {
            get
            {
                if (m_sources == null)
                {
                    m_sources = new List<LanguageSource>();
                    LanguageSource l_source = new LanguageSource();
                    TextAsset l_csv = Resources.Load("LocalizationData/LocalizationCSV") as TextAsset;
                    if (l_csv != null)
                    {
                        l_source.Import_CSV(string.Empty, l_csv.text, eSpreadsheetUpdateMode.Replace, ',');
                    }
                    m_sources.Add(l_source);
                }
                return m_sources;
            }
        }

        /// <summary>The language terms are looked up in; the first language of the sources until one is set.</summary>
        public static string CurrentLanguage
        {
            get
            {
                if (string.IsNullOrEmpty(m_currentLanguage))
                {
                    foreach (LanguageSource l_source in Sources)
                    {
                        if (l_source.Languages.Count > 0)
                        {
                            return l_source.Languages[0];
                        }
                    }
                }
                return m_currentLanguage;
            }
            set
            {
                m_currentLanguage = value;
                LocalizeAll();
            }
        }

        /// <summary>Looks the term up in each source in turn; null when none has it.</summary>
        public static string GetTermTranslation(string Term, bool FixForRTL = false)
        {
            // No right-to-left language is shipped, so FixForRTL changes nothing.
            string l_language = CurrentLanguage;
            foreach (LanguageSource l_source in Sources)
            {
                string l_text;
                if (l_source != null && l_source.TryGetTermTranslation(Term, l_language, out l_text))
                {
                    return l_text;
                }
            }
            return null;
        }

        /// <summary>Tells every listener to refresh its localized text.</summary>
        public static void LocalizeAll(bool Force = false)
        {
            if (OnLocalizeEvent != null)
            {
                OnLocalizeEvent();
            }
        }
    }
}
