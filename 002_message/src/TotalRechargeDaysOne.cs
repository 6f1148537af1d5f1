/*
 * Holds one tier of a recharge activity: its day index, the amount needed, its rewards and its
 * taken state. These are copied from a server AccuCharge_Info, either by the constructor or by
 * SetValue, which do the same work. UpdateValue marks the tier as taken locally only.
 */
using System.Collections.Generic;
using UnityEngine;
using message;

public class TotalRechargeDaysOne
{
    public int mWhichOne = 0;                                 //第几个
    public int mNeedMoney = 0;                          //需要的金额
    public List<DailyQuestResourceReward> mRewards;     //领取的数据
    public GetOrNot mState;      //领取状态
    public TotalRechargeDaysOne()
    {
    }
    public TotalRechargeDaysOne(AccuCharge_Info info)
    {
        mWhichOne = info.day;
        mNeedMoney = info.need_charge;
        mRewards = Common_RewardShowInfoToDailyQuestResourceReward(info.rewards);
        // taken is cast straight to GetOrNot, so the enum's values must match the server's codes.
        mState = (GetOrNot)info.taken;
    }
    public void SetValue(AccuCharge_Info info)
    {
        mWhichOne = info.day;
        mNeedMoney = info.need_charge;
        mRewards = Common_RewardShowInfoToDailyQuestResourceReward(info.rewards);
        mState = (GetOrNot)info.taken;
    }
    /// <summary>
    /// serve回来的奖励信息数据结构转成客户的数据结构
    /// </summary>
    /// <param name="rewards"></param>
    /// <returns></returns>
    private List<DailyQuestResourceReward> Common_RewardShowInfoToDailyQuestResourceReward(List<Common_RewardShowInfo> rewards)
    {
        // Each call builds a new list that replaces the previous one. Entries map field for field,
        // with type cast to ResourceType. An empty server list gives an empty list.
        List<DailyQuestResourceReward> listRewards = new List<DailyQuestResourceReward>();
        for (int i = 0, count = rewards.Count; i < count; i++)
        {
            DailyQuestResourceReward tempReward = new DailyQuestResourceReward();
            tempReward.mRewardType = (ResourceType)rewards[i].type;
            tempReward.mRewardId = rewards[i].id;
            tempReward.mRewardCount = rewards[i].count;

            listRewards.Add(tempReward);
        }
        return listRewards;
    }

    public void UpdateValue()
    {
        mState = GetOrNot.haveGet;
    }
}
