/*
 * Opens the tower box reward panel from the tower module's reward list. It gives the reward icons
 * the card logic controller's click handler and converts each reward list into icon view objects
 * through OnGetRewardsVoListHandler. OnCloseView passes that click handler to Dispose so the icons
 * drop it.
 */
using UnityEngine;
using Spark;
using System.Collections.Generic;

public class TowerBoxAwardController : GameUIController
{
    protected override void OnOpenView()
    {
        CoverMask(true);

        TowerBoxAwardWindow win = GameView<TowerBoxAwardWindow>();

        EventDelegate.Set(win.btnClosed.onClick, OnClosedHander);

        win.SetData(GetGameModule<ITower>().mTowerRewardList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, OnGetRewardsVoListHandler);
    }

    void OnClosedHander()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// Builds one view object per reward, carrying its reward count; an empty list gives an empty
    /// result.
    /// </summary>
    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> infoList)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < infoList.Count; i++)
        {
            voList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(infoList[i], infoList[i].mRewardCount));
        }
        return voList;
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();

        TowerBoxAwardWindow win = GameView<TowerBoxAwardWindow>();
        // The method group makes a new delegate, and delegate removal matches on target and
        // method.
        win.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

        EventDelegate.Remove(win.btnClosed.onClick, OnClosedHander);
    }
}
