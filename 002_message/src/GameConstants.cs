/// <summary>
/// Practice (cultivation) counts of one call, and the star icon width of the result items.
/// </summary>
public static class GameConstants
{
    public const int PRACTICE_COUNT_1 = 1;
    public const int PRACTICE_COUNT_10 = 10;
    public const int PRACTICE_COUNT_50 = 50;
    public const int STAR_SIZE_17 = 17;
}
