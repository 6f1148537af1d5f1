/*
 * Pairs a tower reward template with a claim status. The floor requirement and the reward list are
 * read straight from the template.
 */
using System.Collections.Generic;

public class TowerFloorReward
{
    private TowerRewardTemplate mTemplate;
    /// <summary>
    /// 状态
    /// </summary>
    public TowerFloorRewardStatus mStatus { get; set; }
    /// <summary>
    /// 达到层数
    /// </summary>
    public int mNeedFloor { get { return mTemplate.mNeedFloor; } }
    /// <summary>
    /// 奖励列表
    /// </summary>
    public List<DailyQuestResourceReward> mRewards { get { return mTemplate.mRewards; } }

    public TowerFloorReward(TowerRewardTemplate t)
    {
        mTemplate = t;
        // Every reward starts as not receivable. The status is changed later through the public
        // setter.
        mStatus = TowerFloorRewardStatus.TFRS_CanntRecive;
    }
}
