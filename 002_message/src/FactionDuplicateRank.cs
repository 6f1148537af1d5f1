
/// <summary>
/// One player's row in a dungeon ranking: identity, main general, rank, level, score, VIP level and
/// faction position.
/// </summary>
public class FactionDuplicateRank
{
    public FactionDuplicateRank() 
    {
        
    }

    public long mUserId { get; set; }
    public string mUserName { get; set; }
    public GeneralsTemplate mMainGeneralTemplate { get; set; }
    public int mRank { get; set; }
    public int mLevel { get; set; }
    public int mScore { get; set; }
    public int mVipLevel { get; set; }
    public FactionPosition mPos { get; set; }
}
