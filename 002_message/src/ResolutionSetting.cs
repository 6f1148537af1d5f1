/// <summary>
/// The picture quality the player chose in the settings.
/// </summary>
public static class ResolutionSetting
{
    public enum ResolutionMode
    {
        Low,
        Mid,
        High,
    }

    private static ResolutionMode sMode = ResolutionMode.High;

    /// <summary>
    /// Starts at full quality until the saved setting is applied.
    /// </summary>
    public static void Initialize()
    {
        sMode = ResolutionMode.High;
    }

    public static ResolutionMode mode
    {
        get { return sMode; }
        set { sMode = value; }
    }
}
