/*
 * Controls the season card dialog. SetData stores the confirm and cancel callbacks and the days
 * left; OnOpenView masks the screen and binds the confirm, renew and cancel buttons. OnCloseView
 * removes those bindings and clears the callbacks. Renew shares the confirm handler, and cancel
 * falls back to hiding the view when no cancel callback was given.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeSeasonCardDialogCtrl : GameUIController {

    ControllerVoidDelegate mOnconfirmHandler;

    ControllerVoidDelegate mOnCloseHandler;

    int remainDay = -1;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ChargeSeasonCardDialogWnd wnd = GameView<ChargeSeasonCardDialogWnd>();
        EventDelegate.Set(wnd.confirmBt.onClick, OnClickConfrimBt);
        EventDelegate.Set(wnd.renewBt.onClick, OnClickConfrimBt);
        EventDelegate.Set(wnd.cancleBt.onClick, CloseThisView);
    }

    /// <summary>
    /// Returns the count of the first gold-type reward in the card, or 0 when there is none.
    /// </summary>
    private int GetSeasonDailyGold(SeasonCard seasonCard)
    {
        foreach (DailyQuestResourceReward reward in seasonCard.mRewards) {
            if (reward.mRewardType == ResourceType.RT_Gold) {
                return reward.mRewardCount;
            }
        }
        return 0;
    }

    public void SetData(ControllerVoidDelegate confirmCb, ControllerVoidDelegate cancelCb = null, int remainDay = -1)
    {
        mOnconfirmHandler = confirmCb;
        mOnCloseHandler = cancelCb;
        this.remainDay = remainDay;
    }

	protected override void OnCloseView()
    {
        CoverMask(false);
        ChargeSeasonCardDialogWnd wnd = GameView<ChargeSeasonCardDialogWnd>();
        EventDelegate.Remove(wnd.confirmBt.onClick, OnClickConfrimBt);
        EventDelegate.Remove(wnd.renewBt.onClick, OnClickConfrimBt);
        EventDelegate.Remove(wnd.cancleBt.onClick, CloseThisView);
        mOnconfirmHandler = null;
        mOnCloseHandler = null;
    }

    void OnClickConfrimBt()
    {
        if (mOnconfirmHandler != null) {
            mOnconfirmHandler();
        }
    }


    /// <summary>
    /// A given cancel callback replaces the default hide, so it must close the view itself.
    /// </summary>
    void CloseThisView()
    {
        if (mOnCloseHandler != null) {
            mOnCloseHandler();
        } else {
            SetViewActive(false);
        }

    }
}
