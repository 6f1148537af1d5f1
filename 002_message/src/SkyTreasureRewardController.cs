/*
 * Shows a popup for a list of resource rewards. SetResourceRewardInfo stores the list. OnOpenView
 * turns each reward into a small-head view object, sorts them, and hands them to the window along
 * with the card-logic controller's click handler. The take-on button only closes the view, and
 * OnCloseView removes the mask and the button hook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Match;

public class SkyTreasureRewardController : GameUIController
{
    public List<ResourceRewardInfo> rewardList = new List<ResourceRewardInfo>();
    public List<GameSmallHeadItemVO> smallHeadList = new List<GameSmallHeadItemVO>();

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        // Cleared so that reopening does not append to the rewards shown last time.
        smallHeadList.Clear();

        SkyTreasureRewardWindow view = GameView<SkyTreasureRewardWindow>();
        EventDelegate.Set(view.takeOnBtn.onClick, TakeOnBtnClickHandler);

        List<GameSmallHeadItemVO> vos = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < rewardList.Count; i++)
        {
            smallHeadList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(rewardList[i], rewardList[i].mCount));
        }
        // The rewards are sorted by SkyResourceRewardComparer, so the display order follows star
        // and type rather than the order of rewardList.
        smallHeadList.Sort(new SkyResourceRewardComparer());
        view.SetData(smallHeadList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);

        base.OnCloseView();

        SkyTreasureRewardWindow view = GameView<SkyTreasureRewardWindow>();
        EventDelegate.Remove(view.takeOnBtn.onClick, TakeOnBtnClickHandler);
    }

    /// <summary>
    /// This keeps the caller's list reference, not a copy, and OnOpenView reads it the next time
    /// the view opens.
    /// </summary>
    public void SetResourceRewardInfo(List<ResourceRewardInfo> mRewardList)
    {
        rewardList = mRewardList;
    }


    private void TakeOnBtnClickHandler()
    {
        CloseThis();
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }

}

/// <summary>
/// Higher star comes first. With equal star but a different type, entries are ordered by ascending
/// type2. With equal type, the higher id comes first, and equal ids fall back to ascending id2.
/// </summary>
class SkyResourceRewardComparer : IComparer<GameSmallHeadItemVO>
{
    public int Compare(GameSmallHeadItemVO x, GameSmallHeadItemVO y)
    {
        if (x.star == y.star)
        {
            if (x.type == y.type)
            {
                if (x.id == y.id)
                {
                    return x.id2.CompareTo(y.id2);
                }
                return -x.id.CompareTo(y.id);
            }
            return x.type2.CompareTo(y.type2);
        }
        return -x.star.CompareTo(y.star);
    }
}
