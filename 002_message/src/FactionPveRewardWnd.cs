/*
 * Builds the faction PVE reward list with one pooled row per reward template. Each row is titled
 * with its score range and holds the template's gold as a single small-head reward. Rewards pass
 * through DailyQuestResourceReward and become head view data before they reach the rows.
 */
using System.Collections.Generic;
using System;

public class FactionPveRewardWnd : UIBasePane
{
    public UIScrollView verScrollView;//竖直滚动视图
    public UIGridPlusComp grid;//表格
    public UIPrefabPool prefabPool;//预制对象池
    public UIButton btExit;

    private List<FactionPveRewardItem> awardItems = new List<FactionPveRewardItem>();

    public void SetData(List<FactionDuplicateRewardTemplate> rewards,
        GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler)
    {
        prefabPool.SetSpawnCount(rewards.Count, ref awardItems);
        List<GameSmallHeadItemVO> voList = null;
        // rewardList is one buffer cleared for each template. CreateVOList copies it into a new
        // list on each call, so rows never share their data.
        List<DailyQuestResourceReward> rewardList = new List<DailyQuestResourceReward>();
        for (int i = 0; i < rewards.Count; i++)
        {
            rewardList.Clear();
            // Only gold is added, so each row gets one entry with the template's mRewardGold
            // count.
            rewardList.Add(CreateGlodReward(rewards[i].mRewardGold));
            voList = CreateVOList(rewardList);
            awardItems[i].SetData(
                GenItemTitle(rewards[i]),
                voList, verScrollView,
                mOnGameSmallHeadItemClickHandler);
        }

        grid.repositionNow = true;
    }

    private DailyQuestResourceReward CreateGlodReward(int count)
    {
        DailyQuestResourceReward r = new DailyQuestResourceReward();
        r.mRewardType = ResourceType.RT_Gold;
        r.mRewardCount = count;

        return r;
    }

    private string GenItemTitle(FactionDuplicateRewardTemplate reward)
    {
        string title = string.Empty;
        // The begin and end scores are the format's first and second arguments.
        title = string.Format(LanguageMgr.languageData.factionPve_score,
        reward.mBeginScore, reward.mEndScore);
        return title;
    }

    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        foreach (var hero in rewardList)
        {
            voList.Add(CreateVO(hero));
        }
        return voList;
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
}
