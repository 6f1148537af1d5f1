using UnityEngine;
/// <summary>
/// 塔排名类
/// </summary>
public class TowerFloorRank
{
    public TowerFloorRank(long user_id, string name, GeneralsTemplate main_card, int rank, int lev, int floor, int vip)
    {
        mUserId = user_id;
        mUserName = name;
        mMainGeneralTemplate = main_card;
        mRank = rank;
        mLevel = lev;
        mFloor = floor;
        mVipLevel = vip;
    }
    /// <summary>
    /// 玩家uid
    /// </summary>
    public long mUserId { get; private set; }
    /// <summary>
    /// 玩家姓名
    /// </summary>
    public string mUserName { get; private set; }
    /// <summary>
    /// 玩家卡牌
    /// </summary>
    public GeneralsTemplate mMainGeneralTemplate { get; private set; }
    /// <summary>
    /// 玩家排名
    /// </summary>
    public int mRank { get; private set; }
    /// <summary>
    /// 玩家等级
    /// </summary>
    public int mLevel { get; private set; }
    /// <summary>
    /// 玩家当前为层
    /// </summary>
    public int mFloor { get; private set; }
    /// <summary>
    /// 玩家vip额度
    /// </summary>
    public int mVipLevel { get; private set; }
}
