/*
 * Combines one refresh template from config with the server state of that refresh. Template-backed
 * properties read through to the stored template on each access, while the show list and reward
 * lists are fixed at construction. The settable properties are written by
 * LimitRefreshGeneralModule's response handlers.
 */
using System.Collections.Generic;

public class LimitRefreshGeneral
{
    LimitRefreshGeneralTemplate mTemplate;                                   //自身消息
    /// <summary>
    /// The reward lists may be null when the config holds none for this refresh id.
    /// </summary>
    public LimitRefreshGeneral(LimitRefreshGeneralTemplate t, List<GeneralsTemplate> showGenerals, List<LimitRefreshRankOneRewardTemplate> rank_reward, List<DailyQuestResourceReward> score_reward)
    {
        mTemplate = t;
        mShowGenerals = showGenerals;
        mLimitRefreshRankReward = rank_reward;
        mScoreRewards = score_reward;
    }

    public int mRefreshId { get { return mTemplate.mRefreshId; } }                          //刷新ID
    public int mGoldCost { get { return mTemplate.mGoldCost; } }                            //通过钻石刷新需要消耗的钻石
    public int mGoldMulitCost { get { return mTemplate.mGoldMulitCost; } }                  //最大钻石刷新次数
    public List<GeneralsTemplate> mShowGenerals { get; private set; }                       //能刷到的武将
    public int mFreeRewardScore { get { return mTemplate.mFreeRewardScore; } }              //免费刷新获得的活动积分
    public int mFreeRewardSilver { get { return mTemplate.mFreeRewardSilver; } }            //免费刷新获得的银币
    public int mGoldRewardScore { get { return mTemplate.mGoldRewardScore; } }              //钻石刷新获得的活动积分
    public int mGoldRewardSilver { get { return mTemplate.mGoldRewardSilver; } }            //钻石刷新获得的银币
    public int mScoreRewardScore { get { return mTemplate.mScoreRewardScore; } }            //积分花费获得的活动积分
    public int mScoreRewardSilver { get { return mTemplate.mScoreRewardSilver; } }          //积分花费获得的银币
    public int mAddCountNeedScore { get { return mTemplate.mAddCountNeedScore; } }          //购买一次积分刷新次数需要的活动积分
    /// <summary>
    /// LimitRefreshGeneralModule's handlers do not write mBeginTime or mRank. mEndTime, mFreeTime
    /// and mNextHighGeneral are set from self refresh and buy responses.
    /// </summary>
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public int mFreeTime { get; set; }                                                      //下次免费刷新时间
    public int mNextHighGeneral { get; set; }
    public int mRank { get; set; }                                                          //排名
    /// <summary>
    /// mScore and mCanScoreRefresh are set by the score refresh response handler.
    /// </summary>
    public int mScore { get; set; }                                                         //积分
    public bool mCanScoreRefresh { get; set; }                                              //是否可以积分刷新
    public List<LimitRefreshRankOneRewardTemplate> mLimitRefreshRankReward { get; private set; }      //排行奖励
    public List<DailyQuestResourceReward> mScoreRewards { get; private set; }               //积分兑换奖励
}
