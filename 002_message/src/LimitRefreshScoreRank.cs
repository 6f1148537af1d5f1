/// <summary>
/// One player's row on the limited-time general refresh score board.
/// </summary>
public class LimitRefreshScoreRank
{
    public long mUserId { get; set; }
    public string mUserName { get; set; }
    public GeneralsTemplate mMainGeneralTemplate { get; set; }
    public int mRank { get; set; }
    public int mLevel { get; set; }
    public int mVipLevel { get; set; }
    public int mScore { get; set; }
}
