// Stand-in for I2 Localization's ScriptLocalization (the class I2's editor generates; only Get is used).
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        /// <summary>The term's text in the current language, or null when no source has the term.</summary>
        public static string Get(string Term, bool FixForRTL = false)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL);
        }
    }
}
