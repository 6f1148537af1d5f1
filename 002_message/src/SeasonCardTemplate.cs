/*
 * Serializable season card data; mRewards starts as an empty list, not null.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SeasonCardTemplate
{
    public int mId;
    public string mName;
    public bool mRecommend;
    public int mNeedRmb;
    public int mGold;
    public string mIosCommodityId;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
