/*
 * Fills the boss reward result window from a WorldBossEndAccount. It shows total damage with its
 * share of the boss HP, the rank, and either the killer's name colored by general quality or a
 * no-kill hint. It also fills the rank reward row, taking the item from the tier's first reward.
 * When kill rewards exist, it fills a kill row by picking the item, silver and honor entries out
 * of the list, and uiState switches the layout to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossAwardWnd : UIBasePane
{
    public UIBossAwardState uiState;
    public UIBossAwardItem itemRank;
    public UIBossAwardItem itemKill;
    public UILabel labelDamage;
    public UILabel labelRank;
    public UILabel labelKill;
    public UILabel labelNoKillHint;
    public UIButton btExit;

    public void SetData(WorldBossEndAccount endReward,WorldBoss bossInfo,GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler)
    {
        List<DailyQuestResourceReward> killRewardList = endReward.mKillReward;
        WorldBossRankRewardTemplate rankReward = endReward.mRankReward;

        // Multiplying by 100L makes that step long arithmetic before the float division. Example:
        // 25000 damage against 1000000 HP gives 2.5, shown as "25000(2.50%)".
        labelDamage.text = endReward.mTotalDamage + "("+ string.Format("{0:F2}", (endReward.mTotalDamage * 100L / (float)bossInfo.mBossHp)) + "%)";
        labelRank.text = "NO." + endReward.mRank;
        if (endReward.mKillPlayer != null)
        {
            labelKill.text = endReward.mKillPlayer.mName;
            // If the killer has no general template, the label keeps its current color.
            SetLabelColorByGeneralTemp(labelKill, endReward.mKillPlayer.mGeneralsTemplate);
            NGUITools.SetActive(labelKill.gameObject, true);
            NGUITools.SetActive(labelNoKillHint.gameObject,false);
        }
        else
        {
            NGUITools.SetActive(labelKill.gameObject, false);
            NGUITools.SetActive(labelNoKillHint.gameObject, true);
        }
        uiState.SetData(killRewardList != null);
        // Only the first item reward of the tier is shown, so mItemRewards must have at least one
        // entry.
        itemRank.SetData(CreateVO(rankReward.mItemRewards[0]), rankReward.mRewardSilver, rankReward.mRewardPrestige, mOnGameSmallHeadItemClickHandler);
        // Without kill rewards, itemKill is not updated at all.
        if (killRewardList != null)
        {
            DailyQuestResourceReward itemReward = null;
            int silver = 0;
            int honor = 0;
            // If a type appears more than once, the last one wins. With no item entry, itemReward
            // stays null and no item VO is passed.
            for (int i = 0; i < killRewardList.Count; i++)
            {
                DailyQuestResourceReward reward = killRewardList[i];
                switch (reward.mRewardType)
                {
                    case ResourceType.RT_Item:
                        itemReward = reward;
                        break;
                    case ResourceType.RT_Silver:
                        silver = reward.mRewardCount;
                        break;
                    case ResourceType.RT_HONER:
                        honor = reward.mRewardCount;
                        break;
                    default:
                        break;
                }
            }
            itemKill.SetData(itemReward != null ? CreateVO(itemReward) : null, silver, honor, mOnGameSmallHeadItemClickHandler);
        }
    }

    private void SetLabelColorByGeneralTemp(UILabel label ,GeneralsTemplate temp)
    {
        if (temp == null)
            return;
        label.color = CardUtil.GetGeneralCardTextColor(temp.mQua);
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
}
