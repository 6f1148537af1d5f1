/// <summary>
/// 塔层对象
/// </summary>
public class TowerFloor
{
    private TowerFloorTemplate mTemplate;
    private ITower mParent;

    /// <summary>
    /// BOSS
    /// </summary>
    public GeneralsTemplate mBossTemplate { get; private set; }
    /// <summary>
    /// 关卡
    /// </summary>
    public PveLevelTemplate mChallengeLevel;

    /// <summary>
    /// 奖励
    /// </summary>
    public TowerFloorReward mReward { get; private set; }

    /// <summary>
    /// 前一层
    /// </summary>
    public TowerFloor mPreFloor { get; set; }

    /// <summary>
    /// 下一层
    /// </summary>
    public TowerFloor mNextFloor { get; set; }

    /*<serverData--------------------------------------->*/
    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    public int mRemainChallengeCount { get; set; }

    /// <summary>
    /// 已购买挑战次数
    /// </summary>
    public int mHasBuyChallengeCount { get; set; }

    /// <summary>
    /// 可购买次数
    /// </summary>
    public int mCanBuyChallengeCount
    {
        // Daily buy limit shared by every normal floor, read from the parent tower.
        get
        {
            return mParent.GetTowerNormalFloorOneDayCanBuyCount();
        }
    }

    /// <summary>
    /// 奖励银子数量
    /// </summary>
    public int mRewardSilver { get { return mChallengeLevel.mRewardMoney; } }

    /// <summary>
    /// 奖励将魂数量
    /// </summary>
    public int mRewardSoul { get { return mChallengeLevel.mRewardSoul; } }





    /*<！serverData--------------------------------------->*/
    /*<定义部分数据--------------------------------------->*/
    /// <summary>
    /// 塔层Id
    /// </summary>
    public int mFloorId { get { return mTemplate.mFloorId; } }

    /// <summary>
    /// 通关类型
    /// </summary>
    public TowerFloorPassType mPassType { get { return mTemplate.mPassType; } }

    /// <summary>
    /// 通关参数
    /// </summary>
    public int mPassParam { get { return mTemplate.mPassParam; } }


    /*<！定义部分数据--------------------------------------->*/

    public TowerFloor(TowerFloorTemplate t, PveLevelTemplate level, ITower parent, GeneralsTemplate boss, TowerFloorReward rd, TowerFloor pre)
    {
        mTemplate = t;
        mChallengeLevel = level;
        mBossTemplate = boss;
        mReward = rd;
        mParent = parent;
        mPreFloor = pre;
        // Reset sets the remaining challenges back to 2 and does not touch the bought count.
        Reset();
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        mRemainChallengeCount = 2; //默认2条命
    }
}
