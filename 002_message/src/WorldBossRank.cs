/// <summary>
/// Fixed row of the world boss damage ranking, pairing a player's id, name, level, VIP level and
/// total damage with their main general template for display.
/// </summary>
public class WorldBossRank
{
    public WorldBossRank(long userId, string userName, GeneralsTemplate mainGeneralTemplate, int rank, int level, int totalDamage, int vip)
    {
        mUserId = userId;
        mUserName = userName;
        mMainGeneralTemplate = mainGeneralTemplate;
        // Set by the module to the 1-based position in the server's list order rather than read
        // from the message.
        mRank = rank;
        mLevel = level;
        mTotalDamage = totalDamage;
        mVipLevel = vip;
    }

    public long mUserId
    {
        get;
        private set;
    }

    public string mUserName
    {
        get;
        private set;
    }

    public GeneralsTemplate mMainGeneralTemplate
    {
        get;
        private set;
    }

    public int mRank
    {
        get;
        private set;
    }

    public int mLevel
    {
        get;
        private set;
    }

    public int mTotalDamage
    {
        get;
        private set;
    }

    public int mVipLevel
    {
        get;
        private set;
    }
}
