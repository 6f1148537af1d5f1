/*
 * A commodity entry of the open-server event that reads its id, description, cost and rewards from
 * a serializable template. It adds a status that callers can change, which starts at
 * DOS_CanRecive.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DayOpenServerHalfCommodity : IBaseDayOpenServerInfo
{
    public DayOpenServerHalfCommodity(DayOpenServerHalfCommodityTemplate t)
    {
        mTemplate = t;
        mStatus = DayOpenStatus.DOS_CanRecive;
    }

    /// <summary>
    /// The type is a constant, so every instance reports DOST_HalfCommodity whatever its template
    /// holds.
    /// </summary>
    public DayOpenServerType mType
    {
        get
        {
            return DayOpenServerType.DOST_HalfCommodity;
        }
    }

    public DayOpenStatus mStatus { get; set;}

    public int mId
    {
        get
        {
            return mTemplate.mId;
        }
    }

    public string mDesc
    {
        get
        {
            return mTemplate.mDesc;
        }
    }

    public int mBuyNeedGold
    {
        get
        {
            return mTemplate.mBuyNeedGold;
        }
    }

    /// <summary>
    /// The displayed price is twice the purchase cost, so a template cost of 50 shows as 100.
    /// </summary>
    public int mShowDoubleNeedGold
    {
        get
        {
            return mTemplate.mBuyNeedGold * 2;
        }
    }
    /// <summary>
    /// This returns the template's own list, so changes made through it reach every entry that
    /// shares the template.
    /// </summary>
    public List<DailyQuestResourceReward> mRewards
    {
        get
        {
            return mTemplate.mRewards;
        }
    }

    DayOpenServerHalfCommodityTemplate mTemplate;
}

[System.Serializable]
public class DayOpenServerHalfCommodityTemplate
{
    public DayOpenServerHalfCommodityTemplate()
    {
    }
    public int mId;
    public string mDesc;
    public int mBuyNeedGold;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
