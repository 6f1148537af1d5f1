/*
 * Wraps a SeasonCardTemplate in the same way MonthCard wraps its template, reading fixed values
 * from the template. Its own state is an end time and a received-today flag, which start at 0 and
 * false.
 */
using System.Collections.Generic;

public class SeasonCard
{
    private SeasonCardTemplate mTemplate;
    public SeasonCard(SeasonCardTemplate t)
    {
        mTemplate = t;
        mTodayHasRecived = false;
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

    public List<DailyQuestResourceReward> mRewards
    {
        get
        {
            return mTemplate.mRewards;
        }
    }
     
    public int mEndTime { get; set; }
    public bool mTodayHasRecived { get; set; }
}
