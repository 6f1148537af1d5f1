//正在战斗的世界Boss信息
public class WorldBossInFightInfo
{
    public WorldBossInFightInfo()
    {
    }

    //下一次可以战斗的时间戳
    public int mNextCanFightTime
    {
        get;
        set;
    }

    //下一次可以银币悍卫的时间戳
    public int mNextCanSilverInspireTime
    {
        get;
        set;
    }

    //已经挑战的次数
    public int mHasAttackCount
    {
        get;
        set;
    }

    //总伤害值
    public long mTotalDamage
    {
        get;
        set;
    }

    /// <summary>
    /// Share of the boss's maximum hit points dealt by this player; for example, 2,500 of 10,000
    /// gives 0.25. Float division means a zero mMaxHp before Init yields infinity or NaN instead of
    /// throwing.
    /// </summary>
    public float mDamagePerfect
    {
        get
        {
            return (float)mTotalDamage / (float)mMaxHp;
        }
    }

    //每次攻击的叠加值
    public int mAttackAdd
    {
        get;
        set;
    }

    public long mCurBossHp
    {
        get;
        set;
    }

    public long mMaxHp
    {
        get;
        private set;
    }

    /// <summary>
    /// Zeroes every counter and sets current hit points to the maximum. The module calls this first
    /// and then overwrites the fields with server values.
    /// </summary>
    public void Init(long maxHp)
    {
        mMaxHp = maxHp;
        mNextCanFightTime = 0;
        mNextCanSilverInspireTime = 0;
        mHasAttackCount = 0;
        mTotalDamage = 0;
        mAttackAdd = 0;
        mCurBossHp = maxHp;
    }
}
