namespace SecureData
{
    /// <summary>
    /// Kinds of data whose file names are listed in the meta info files.
    /// </summary>
    public enum eMetaInfo
    {
        WEAPON,
        ARMOR,
        MAX
    }
}
