public static class GlobeVar
{
    /// <summary>
    /// An index or id that points at nothing.
    /// </summary>
    public const int INVALID_INT = -1;
}
