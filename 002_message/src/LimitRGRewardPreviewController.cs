/*
 * Opens the reward preview popup with the rank reward bands and score rewards, which must be set
 * through RinkingInfos and ScoreRewards before it opens. Reward icon clicks go to the card logic
 * controller's HandleClickSmallItem. The close button hides the view and then calls onCloseHandler
 * if it is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitRGRewardPreviewController : GameUIController
{
    public UIVoidDelegate onCloseHandler;

    List<LimitRefreshRankOneRewardTemplate> mRinkingInfos;
    public List<LimitRefreshRankOneRewardTemplate> RinkingInfos { set { mRinkingInfos = value; } }

    List<DailyQuestResourceReward> mScoreRewards;
    public List<DailyQuestResourceReward> ScoreRewards { set { mScoreRewards = value; } }

    protected override void OnCloseView()
    {
        CoverMask(false);

        LimitRGRewardPreviewWindow ui = GameView<LimitRGRewardPreviewWindow>();
        EventDelegate.Remove(ui.closeButton.onClick, CloseThis);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        LimitRGRewardPreviewWindow ui = GameView<LimitRGRewardPreviewWindow>();
        EventDelegate.Set(ui.closeButton.onClick, CloseThis);

        ui.SetData(mRinkingInfos, mScoreRewards, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    void CloseThis()
    {
        SetViewActive(false);

        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
