/*
 * Builds the reward preview list. Row 0 shows the kill rewards. Each rank tier then gets its own
 * row with its item rewards plus one honor entry and one silver entry taken from the tier's
 * fields. Every list is sorted with VOCompare before it reaches its row, and each tier's title is
 * worded by the form of its rank range.
 */
using System.Collections.Generic;

public class UIBossAwardPreviewWnd : UIBasePane
{
    public UIScrollView verScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    public UIButton btExit;
    private List<UIBossAwardPreviewItem> awardItems = new List<UIBossAwardPreviewItem>();

    public void SetData(List<DailyQuestResourceReward> killReward, List<WorldBossRankRewardTemplate> rankRewardList, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler)
    {
        // One row more than the tier count: awardItems[0] holds the kill rewards and awardItems[i
        // + 1] holds tier i.
        prefabPool.SetSpawnCount(rankRewardList.Count + 1, ref awardItems);
        List<GameSmallHeadItemVO> voList = null;
        voList = CreateVOList(killReward);
        awardItems[0].SetData(LanguageMgr.languageData.boss_reward_kill, SortVOList(voList), verScrollView, mOnGameSmallHeadItemClickHandler);

        for (int i = 0; i < rankRewardList.Count; i++)
        {
            voList = CreateVOList(rankRewardList[i].mItemRewards);
            // Honor and silver are stored as plain fields on the tier, so they are wrapped as
            // reward entries to show and sort alongside the items.
            DailyQuestResourceReward rankHonor = new DailyQuestResourceReward();
            rankHonor.mRewardType = ResourceType.RT_HONER;
            rankHonor.mRewardCount = rankRewardList[i].mRewardPrestige;
            voList.Add(CreateVO(rankHonor));
            DailyQuestResourceReward rankSilver = new DailyQuestResourceReward();
            rankSilver.mRewardType = ResourceType.RT_Silver;
            rankSilver.mRewardCount = rankRewardList[i].mRewardSilver;
            voList.Add(CreateVO(rankSilver));
            awardItems[i + 1].SetData(GenRankTitle(rankRewardList[i]), SortVOList(voList), verScrollView, mOnGameSmallHeadItemClickHandler);
        }
        grid.repositionNow = true;
    }

    List<GameSmallHeadItemVO> SortVOList(List<GameSmallHeadItemVO> voList)
    {
        // Sorts in place and returns the same list. List.Sort is not stable, so entries of equal
        // rank may change order.
        voList.Sort(new VOCompare());
        return voList;
    }

    private string GenRankTitle(WorldBossRankRewardTemplate rankReward)
    {
        string strRank = string.Empty;
        // Example titles: begin 3 and end 3 use the single-rank text; begin 51 and end 0 use the
        // open-ended text; begin 4 and end 10 use the from-to text. When begin and end are both 0,
        // the first branch wins.
        if (rankReward.mBeginRank == rankReward.mEndRank)
        {
            strRank = string.Format(LanguageMgr.languageData.boss_reward_rank,rankReward.mBeginRank);
        }
        else if (rankReward.mEndRank <= 0)
        {
            strRank = string.Format(LanguageMgr.languageData.boss_reward_rank_end, rankReward.mBeginRank);
        }
        else
        {
            strRank = string.Format(LanguageMgr.languageData.boss_reward_rank_from_to, rankReward.mBeginRank, rankReward.mEndRank);
        }
        return strRank;
    }

    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        // Keeps the order of the input rewards; each count comes from the reward's own
        // mRewardCount.
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        foreach (var reward in rewardList)
        {
            voList.Add(CreateVO(reward));
        }
        return voList;
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    //临时装一下比较（silver > honer > other）
    public class VOCompare : IComparer<GameSmallHeadItemVO>
    {
        //硬币 < 物品 < （银币，威望）
        int CovertResourceTypeToInt(ResourceType type)
        {
            switch (type)
            {
                case ResourceType.RT_Item:
                    return 0;
                case ResourceType.RT_HONER:
                    return 1;
                case ResourceType.RT_Silver:
                    return 2;
                default:
                    break;
            }
            // Types not listed rank lowest, so they end up after items.
            return -1;
        }

        public int Compare(GameSmallHeadItemVO x, GameSmallHeadItemVO y)
        {
            int leftType = CovertResourceTypeToInt(x.type);
            int rightType = CovertResourceTypeToInt(y.type);

            // Returns 1 when x ranks lower, which moves it after y and gives a descending order.
            if (leftType < rightType)
                return 1;
            else if (leftType == rightType)
                return 0;
            else
                return -1;
        }
    }
}
