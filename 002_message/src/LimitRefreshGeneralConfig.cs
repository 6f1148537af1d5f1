/*
 * Holds the limited-time general refresh settings loaded from game config and indexes their reward
 * rows by refresh id. Init keeps the refresh template list as given and groups single rank reward
 * rows into one LimitRefreshRankRewardTemplate per refresh id. It also maps score reward templates
 * by refresh id. The two getters then return a refresh's reward lists, or null when it has none.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class LimitRefreshGeneralTemplate
{
    public int mRefreshId;                                      //刷新ID
    public int mFreeCd;                                         //免费刷新CD
    public int mGoldCost;                                       //通过钻石刷新需要消耗的钻石
    public int mGoldMulitCost;                                  //最大钻石刷新次数
    public List<int> mShowGenerals = new List<int>();           //能刷到的武将
    public int mFreeRewardScore;                                //免费刷新获得的活动积分
    public int mFreeRewardSilver;                               //免费刷新获得的银币
    public int mGoldRewardScore;                                //钻石刷新获得的活动积分
    public int mGoldRewardSilver;                               //钻石刷新获得的银币
    public int mScoreRewardScore;                               //积分花费获得的活动积分
    public int mScoreRewardSilver;                              //积分花费获得的银币
    public int mAddCountNeedScore;                              //购买一次积分刷新次数需要的活动积分
}

[Serializable]
public class LimitRefreshRankOneRewardTemplate                  //排行奖励单条
{
    /// <summary>
    /// Rows that share a refresh id are grouped into one LimitRefreshRankRewardTemplate by
    /// LimitRefreshGeneralConfig.Init.
    /// </summary>
    public int mRefreshId;
    public int mBeginRank;
    public int mEndRank;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}

[Serializable]
public class LimitRefreshRankRewardTemplate
{
    public int mRefreshId;                    //刷新ID
    public List<LimitRefreshRankOneRewardTemplate> mRewards = new List<LimitRefreshRankOneRewardTemplate>();    //单条排行榜奖励
}

public class LimitRefreshGeneralConfig
{
    public List<LimitRefreshGeneralTemplate> mLimitRefreshGenerals { get; private set; }
    /// <summary>
    /// Keyed by refresh id; each value collects every rank reward row with that id, in config
    /// order.
    /// </summary>
    Dictionary<int, LimitRefreshRankRewardTemplate> mLimitRefreshRankReward;
    /// <summary>
    /// Keyed by refresh id; Dictionary.Add in Init throws ArgumentException if two score reward
    /// templates share an id.
    /// </summary>
    Dictionary<int, LimitRefreshScoreRewardTemplate> mScoreRefreshReward;

    /// <summary>
    /// Must run before either getter, since both call ContainsKey on dictionaries that are null
    /// until now.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mLimitRefreshGenerals = config.limit_refresh_general.mLimitRefreshGenerals;
        mLimitRefreshRankReward = new Dictionary<int, LimitRefreshRankRewardTemplate>();
        foreach (LimitRefreshRankOneRewardTemplate t in config.limit_refresh_general.mLimitRefreshRankReward)
        {
            // The first row for an id creates the group, and later rows for that id are appended
            // to it.
            if (!mLimitRefreshRankReward.ContainsKey(t.mRefreshId))
            {
                LimitRefreshRankRewardTemplate tt = new LimitRefreshRankRewardTemplate();
                tt.mRefreshId = t.mRefreshId;
                tt.mRewards.Add(t);
                mLimitRefreshRankReward.Add(t.mRefreshId, tt);
            }
            else
            {
                mLimitRefreshRankReward[t.mRefreshId].mRewards.Add(t);
            }
        }
        mScoreRefreshReward = new Dictionary<int, LimitRefreshScoreRewardTemplate>();
        foreach (LimitRefreshScoreRewardTemplate t in config.limit_refresh_general.mScoreRewards)
        {
            mScoreRefreshReward.Add(t.mRefreshId, t);
        }  
    }

    /// <summary>
    /// Returns the grouped rows for the refresh, or null for an id with no rank rows.
    /// </summary>
    public List<LimitRefreshRankOneRewardTemplate> GetLimitRefreshRankRewardTemplate(int id)
    {
        if (mLimitRefreshRankReward.ContainsKey(id))
        {
            return mLimitRefreshRankReward[id].mRewards;
        }
        return null;
    }

    /// <summary>
    /// Returns the score reward list for the refresh, or null for an id with no score reward
    /// template.
    /// </summary>
    public List<DailyQuestResourceReward> GetLimitRefreshScoreRewardTemplate(int id)
    {
        if (mScoreRefreshReward.ContainsKey(id))
        {
            return mScoreRefreshReward[id].mRewards;
        }
        return null;
    }
}
