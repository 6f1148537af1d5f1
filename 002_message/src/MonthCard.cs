/*
 * Wraps a MonthCardTemplate, reading from it for every fixed property and adding the state the
 * server sets: end time, progress and whether today's reward has been taken.
 */
using System.Collections.Generic;

public class MonthCard
{
    private MonthCardTemplate mTemplate;
    public MonthCard(MonthCardTemplate t)
    {
        mTemplate = t;
        mEndTime = 0;
    }

    public int mId
    {
        get
        {
            return mTemplate.mId;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }

    public bool mRecommend
    {
        get
        {
            return mTemplate.mRecommend;
        }
    }

    public int mNeedRmb
    {
        get
        {
            return mTemplate.mNeedRmb;
        }
    }

    public int mGold
    {
        get
        {
            return mTemplate.mGold;
        }
    }

    public string mIosCommodityId
    {
        get
        {
            return mTemplate.mIosCommodityId;
        }
    }

    /// <summary>
    /// Count of the first reward, or 0 when the reward list is empty.
    /// </summary>
    public int mRewardGold
    {
        get
        {
            if (mRewards.Count > 0)
            {
                return mRewards[0].mRewardCount;
            }
            return 0;
        }
    }

    public List<DailyQuestResourceReward> mRewards
    {
        get
        {
            return mTemplate.mRewards;
        }
    }

    /// <summary>
    /// Starts at 0; ChargeModule sets it from the charge result and from the quarter info.
    /// </summary>
    public int mEndTime { get; set; }
    public int mProcess { get; set; }
    /// <summary>
    /// Returns the template's mGold, the same value as mGold.
    /// </summary>
    public int mNeedValue
    {
        get
        {
            return mTemplate.mGold;
        }
    }
    public bool mTodayHasRecived { get; set; }
}
