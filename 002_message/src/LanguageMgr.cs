/// <summary>
/// The screen texts of the current locale.
/// </summary>
public static class LanguageMgr
{
    public static LanguageData languageData
    {
        get;
        set;
    }
}
