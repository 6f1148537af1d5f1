/*
 * Serializable item data rows. mParam1 is read as a card template id by chips and as the paired
 * box or key template id by treasure items. mParam2 is read as the box check type. mOverCount is
 * the stack size, and mSelectRewards feeds select boxes.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SelectRewardBoxRewardInfo
{
    public int mDropId;
    public DailyQuestResourceReward mReward = new DailyQuestResourceReward();
}

[System.Serializable]
public class ItemTemplate
{
    public int mTemplateId;
    public ItemType mType;
    public bool mCanSell;
    public int mSellMoney;
    public int mStar;
    public string mHead;
    public string mName;
    public string mDesc;
    public string mLinkDesc;
    public int mLinkUI;
    public int mParam1;
    public int mParam2;
    public string mStrParam;
    public int mOverCount;
    public int mSortId;
    public List< SelectRewardBoxRewardInfo > mSelectRewards = new List<SelectRewardBoxRewardInfo>();
}
