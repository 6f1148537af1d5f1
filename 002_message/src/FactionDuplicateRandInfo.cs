/// <summary>
/// 副本随机信息
/// </summary>
public class FactionDuplicateRandInfo
{
    /// <summary>
    /// Fields are filled after construction; only the ones matching mRandType are meaningful.
    /// </summary>
    public FactionDuplicateRandInfo() 
    {
        
    }

    /// <summary>
    /// 随机信息类型
    /// </summary>
    public FactionDuplicateRandInfoType mRandType { get; set; }
    /// <summary>
    /// 奖励的积分，当随机信息是加分才有意义
    /// </summary>
    public int mScore { get; set; }
    /// <summary>
    /// 获取的物品，当随机信息是纯粹获取物品才有意义
    /// </summary>
    public ResourceRewardInfo mItem { get; set; }
}
