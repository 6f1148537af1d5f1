/// <summary>
/// Pairs a dungeon id with a difficulty level id.
/// </summary>
public class FactionDuplicateMatchParam
{
    public int mDuplicateId;
    public int mLevelId;
}
