/*
 * Builds the reward preview list: one row per rank band followed by one extra row for the score
 * rewards, each row filled with its caption and reward icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitRGRewardPreviewWindow : UIBasePane
{
    public UIButton closeButton;
    public UIGridPlusComp itemGrid;
    public UIPrefabPool itemPool;

    public LimitRGRewardPreviewWindow()
    {

    }

    public void SetData(List<LimitRefreshRankOneRewardTemplate> items, List<DailyQuestResourceReward> mScoreRewards, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick)
    {
        List<LimitRGAwardItem> awardItems = new List<LimitRGAwardItem>();
        // There is one more row than there are bands, and the last index, items.Count, is the
        // score-reward row. With 4 bands, rows 0 to 3 are bands and row 4 holds the score rewards.
        itemPool.SetSpawnCount<LimitRGAwardItem>(items.Count + 1, ref awardItems);
        
        for (int i = 0; i < items.Count; i++)
        {
            string txtBetween = string.Format(LanguageMgr.languageData.limRG_RankNum_Between, items[i].mBeginRank, items[i].mEndRank);
            string txtOne = string.Format(LanguageMgr.languageData.limRG_RankNum, items[i].mBeginRank);

            // A band whose begin and end ranks match uses the single-rank text; a band with begin
            // 4 and end 10 uses the range text.
            string desc = items[i].mBeginRank != items[i].mEndRank ? txtBetween : txtOne;
            List<GameSmallHeadItemVO> headItems = new List<GameSmallHeadItemVO>();
            for (int j = 0; j < items[i].mRewards.Count; j++)
            {
                headItems.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(items[i].mRewards[j], items[i].mRewards[j].mRewardCount));
            }

            awardItems[i].SetData(desc, headItems, mOnGameSmallHeadItemClick);
        }

        List<GameSmallHeadItemVO> headItems1 = new List<GameSmallHeadItemVO>();
        for (int j = 0; j < mScoreRewards.Count; j++)
        {
            headItems1.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mScoreRewards[j], mScoreRewards[j].mRewardCount));
        }
        awardItems[items.Count].SetData(LanguageMgr.languageData.limRG_60Socre, headItems1, mOnGameSmallHeadItemClick);
        
        itemGrid.repositionNow = true;
    }
}
