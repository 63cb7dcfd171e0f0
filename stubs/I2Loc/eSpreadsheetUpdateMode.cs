// Stand-in for I2 Localization's eSpreadsheetUpdateMode (how Import_CSV treats the terms already in a source).
namespace I2.Loc
{
    /// <summary>How an import treats the terms a source already holds.</summary>
    public enum eSpreadsheetUpdateMode
    {
        Replace = 1,
        AddNewTerms = 3
    }
}
