/*
 * Exposes the respect feature. The respect level comes from the parent, and the description,
 * upgrade cost and rewards for that level come through the faction module. Open times and costs
 * come from const configs with built-in fallbacks, and today's respect count drives both
 * availability flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionRespectInfo 
{
    MyFactionInfo mParent;

    IUser mUserModule;

    public int mLevel
    {
        get
        {
            return mParent.mRespectLevel;
        }
    }

    public string mLevelDesc
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel).mFactionRespectDesc;
        }
    }

    public int mUpgradeNeedBuild
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel).mRespectUpgradeNeedBulid;
        }
    }

    /// <summary>
    /// Without a CT_FactionRespectOpenTime entry, the fallbacks are 28800 and 86400. Otherwise
    /// mValue is the begin time and mValue1 is the end time.
    /// </summary>
    public void GetRespectTime(out int begin_time, out int end_time)
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_FactionRespectOpenTime);
        if(c != null)
        {
            begin_time = c.mValue;
            end_time = c.mValue1;
        }
        else
        {
            begin_time = 28800;
            end_time = 86400;
        }
    }

    public List<FactionRespectRewardTemplate> mRespectRewards
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionRespectRewards();
        }
    }

	public FactionRespectInfo(MyFactionInfo p, IUser userModule)
    {
        mParent = p;
        mUserModule = userModule;
    }

    public int mTodayRespectCount { get; set; }

    /// <summary>
    /// True once today's count reaches 1; mHasGoldRespect needs 2.
    /// </summary>
    public bool mHasFreeRespect
    {
        get
        {
            return mTodayRespectCount >= 1;
        }
    }

    /// <summary>
    /// Both costs come from CT_FactionRespectCost: mValue here and mValue1 in
    /// GetGoldRespectNeedGold. Each falls back to 50.
    /// </summary>
    public int GetFreeRespectNeedContribute()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_FactionRespectCost);
        if(c != null)
        {
            return c.mValue;
        }
        return 50;
    }

    public bool mHasGoldRespect
    {
        get
        {
            return mTodayRespectCount >= 2;
        }
    }

    public int GetGoldRespectNeedGold()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_FactionRespectCost);
        if (c != null)
        {
            return c.mValue1;
        }
        return 50;
    }
}
