/*
 * Controls the month card offer dialog. SetData stores the confirm and cancel callbacks and the
 * days left; OnOpenView then masks the screen, binds the buttons and fills the window from the
 * charge module's month card for a 30-day period. Confirm and renew both run the confirm callback.
 * Closing removes the bindings and clears both callbacks, so SetData has to be called before each
 * open.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeMonthCardDialogCtrl : GameUIController {

    ControllerVoidDelegate mOnconfirmHandler;

    ControllerVoidDelegate mOnCloseHandler;

    int remainDay = -1;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ChargeMonthCardDialogWnd wnd = GameView<ChargeMonthCardDialogWnd>();
        EventDelegate.Set(wnd.confirmBt.onClick, OnClickConfrimBt);
        EventDelegate.Set(wnd.renewBt.onClick, OnClickConfrimBt);
        EventDelegate.Set(wnd.cancleBt.onClick, CloseThisView);

        MonthCard monthCard = this.GetGameModule<ICharge>().mMonthCard;
        wnd.SetData(monthCard.mNeedRmb, monthCard.mGold, GetSeasonDailyGold(monthCard), 30, remainDay);
    }

    /// <summary>
    /// Returns the count of the first gold-type reward in the card, or 0 when there is none.
    /// </summary>
    private int GetSeasonDailyGold(MonthCard monthCard)
    {
        foreach (DailyQuestResourceReward reward in monthCard.mRewards) {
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
        ChargeMonthCardDialogWnd wnd = GameView<ChargeMonthCardDialogWnd>();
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
