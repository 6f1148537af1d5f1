/*
 * Drives the main daily-quest panel. SetData hides the box effect, sets the fixed texts, tweens
 * the progress bar and score label from the previous total to the new one, and shows the points
 * left to the next threshold. It then rebuilds the reward boxes and the quest list. The quest and
 * box click handlers are public fields copied onto the items during SetData, so they must be
 * assigned first. The box effect's active state also serves as the popup state: IsPopUpTipItem
 * reads it and OnClosePopUp clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyQuestWindows : UIBasePane
{
    public UILabel totalScoreLable;
    public UIRichText needScoreLable;
    public UIProgressBar socreProgressBar;
    public UITable boxContainer;
    public UIPrefabPool rewardBoxPrefabPool;
    public GameObject OpenBoxEffect;
    public DailyQuestContainer questContainer;
    public UILabel descLabel;
    public UIRichText DescTiemLable;
    private List<DailyQuestBoxItem> dailyQuestBoxItems = new List<DailyQuestBoxItem>();

    private UITweenValue ptv;
    private UITweenValue scoreTV;
    public DailyQuestInfoItem.DailyQuestInfoItemDelegate mDailyQuestInfoItemHandler;
    public DailyQuestBoxItem.OnDailyQuestBoxRewardItemClick OnDailyQuestBoxRewardItemClickHandler;

    public void SetData(List<DailyQuest> mDailyQuestsList,List<DailyQuestReward> mRewardsList, int mTotalScore,int mBeforScore)
    {
        OpenEffect(false);
        descLabel.text = LanguageMgr.languageData.DailyQuest_DescLabel;
        DescTiemLable.text = LanguageMgr.languageData.DailyQuest_DescTimeLabel;
        // The bar is capped at 100 points. A total of 120 fills the bar to 1.0, while the score
        // tween still counts up to 120.
        int targetScore = mTotalScore<100?mTotalScore:100;
        int BeforScore = mBeforScore < 100 ? mBeforScore : 100;
        ptv = UITweenValue.Begin(socreProgressBar.gameObject, 1f, BeforScore * 1f / 100, targetScore * 1f / 100, (value) =>
        {
            socreProgressBar.value = value;
        });

        // The tween reports fractional values, and rounding up lets the label land on whole
        // numbers, so 44.2 shows as 45.
        scoreTV = UITweenValue.Begin(totalScoreLable.gameObject, 1f, mBeforScore, mTotalScore, (value) =>
        {
            totalScoreLable.text = Mathf.CeilToInt(value).ToString();
        });

        // Thresholds are 30, 60 and 100. A total of 45 needs 15 more, and a total of 60 needs 40.
        // Above 100 no branch matches and zero is kept, but the label is hidden from 100 onward
        // anyway.
        int needScore = 0;
        if (mTotalScore < 30)
        {
            needScore = 30 - mTotalScore;
        }
        else if (30 <= mTotalScore && mTotalScore < 60)
        {
            needScore = 60 - mTotalScore;
        }
        else if (60 <= mTotalScore && mTotalScore <= 100)
        {
            needScore = 100 - mTotalScore;
        }
        needScoreLable.text = string.Format(LanguageMgr.languageData.DailyQuest_needScore, needScore);
        totalScoreLable.text = mTotalScore.ToString();
        socreProgressBar.value = mTotalScore / 100f;
        NGUITools.SetActive(needScoreLable.gameObject, mTotalScore >= 100?false:true);
        CreatRewardBox(mRewardsList);
        SetDailyListUI(mDailyQuestsList);

    }
     
    public void OpenEffect(bool open)
    {
        NGUITools.SetActive(OpenBoxEffect, open);
    }

    //RE_REQUEST_DAILY_QUESTS消息返回后，调用此方法，将返回的任务放入容器中
    private void SetDailyListUI(List<DailyQuest> mDailyQuestsList)
    {
        questContainer.mDailyQuestInfoItemHandler = mDailyQuestInfoItemHandler;
        questContainer.SetGameItemData(new System.Collections.ArrayList(mDailyQuestsList));
    }

    private void CreatRewardBox(List<DailyQuestReward> rewards)
    {
        int rewardsCount = rewards.Count;
        // The loop below indexes dailyQuestBoxItems up to rewardsCount, so it relies on this call
        // leaving one box item for each reward.
        rewardBoxPrefabPool.SetSpawnCount(rewardsCount, ref dailyQuestBoxItems);
        for (int i = 0; i < rewardsCount; i++)
        {
            DailyQuestBoxItem questBoxItem = dailyQuestBoxItems[i];
            questBoxItem.OnDailyQuestBoxRewardItemClickHandler = OnDailyQuestBoxRewardItemClickHandler;
            questBoxItem.SetData(rewards[i]);
        }
        boxContainer.repositionNow = true;
    }

    /// <summary>
    /// Removes only the given handler from the container's delegate. The panel's own handler field
    /// is left unchanged.
    /// </summary>
    public void Dipose(DailyQuestInfoItem.DailyQuestInfoItemDelegate dailyQuestInfoItemHandler)
    {
        questContainer.mDailyQuestInfoItemHandler -= dailyQuestInfoItemHandler;
    }

    public bool IsPopUpTipItem()
    {
        return NGUITools.GetActive(OpenBoxEffect.gameObject);
    }

    /// <summary>
    /// Hides the box effect and releases the mask cover registered under the daily-quest view tag.
    /// </summary>
    public void OnClosePopUp()
    {
        NGUITools.SetActive(OpenBoxEffect.gameObject, false);
        GameApp.Inst.maskPanel.MaskCover(false,3,GameViewTag.dailyQuest, null);
    }

}
