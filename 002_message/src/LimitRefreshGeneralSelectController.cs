/*
 * Lets the player pick a paid draw type from the current draw data, then checks its diamond cost
 * and either sends the request or offers a top-up when diamonds fall short. The main controller
 * sets mRefreshGeneral before opening this view. The view closes itself on any draw reply and
 * leaves the result display to the main controller's own callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitRefreshGeneralSelectController :  GameUIController
{
    /// <summary>
    /// LimitRefreshGeneralController sets this before the view opens, and it is passed to the
    /// window with the diamond balance.
    /// </summary>
    public LimitRefreshGeneral mRefreshGeneral;

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        LimitRefreshGeneralSelectWindow window = GameView<LimitRefreshGeneralSelectWindow>();
        window.onClickRefreshItem = OnClickRefreshItem;

        EventDelegate.Set(window.closedBtn.onClick, OnClosedHandler);
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb += OnRefreshGeneralCb;

        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;

        window.SetData(mRefreshGeneral, GetGameModule<IUser>().mUserInfo.mDiamond);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();
        LimitRefreshGeneralSelectWindow window = GameView<LimitRefreshGeneralSelectWindow>();
        window.onClickRefreshItem -= OnClickRefreshItem;

        GetGameModule<ICharge>().mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;

        EventDelegate.Remove(window.closedBtn.onClick, OnClosedHandler);
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb -= OnRefreshGeneralCb;
    }

    void OnClosedHandler()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// The cost comes from the module's current draw data, not from info. LRT_Multi uses
    /// mGoldMulitCost and any other type uses mGoldCost. An equal balance is enough, so a cost of
    /// 280 with 280 diamonds sends the request. There is no score path here.
    /// </summary>
    void OnClickRefreshItem(LimitRefreshGeneral info, LimitRefreshType refreshType)
    {
        int cost = 0;
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        switch (refreshType)
        {
            case LimitRefreshType.LRT_Multi:
                cost = limitRefreshMoudle.mCurRefreshGeneral.mGoldMulitCost;
                break;
            default:
                cost = limitRefreshMoudle.mCurRefreshGeneral.mGoldCost;
                break;
        }
        if (cost <= GetGameModule<IUser>().mUserInfo.mDiamond)
        {
            limitRefreshMoudle.SendRefreshGeneralRequest(refreshType);
        }
        else
        {
            MessageBox(LanguageMgr.languageData.confirmBox_title, LanguageMgr.languageData.text_lackGold,
                () =>
                {
                    CloseMessageBox();
                    OnClickMonthCardBuy();
                },
                true,
                () =>
                {
                    CloseMessageBox();
                },
                LanguageMgr.languageData.FansActi_FirstChargeBtnLabel, string.Empty);
        }
    }

    private void OnClickMonthCardBuy()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    /// <summary>
    /// On success, closes views with the lobby menu tag and opens the charge view. Errors go to
    /// ProcessErrorCode.
    /// </summary>
    void OnGetChargeInfoCbHandle(int error_code)
    {
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController chargeCtrl = GetController<ChargeController>(GameViewTag.charge);
            chargeCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region call_back
    /// <summary>
    /// Ignores every argument, including error_code, and just closes this view.
    /// </summary>
    public void OnRefreshGeneralCb(int error_code, LimitRefreshType draw_type, List<ResourceRewardInfo> draws, int rewar_silver, int reward_score)
    {
        OnClosedHandler();
    }

    #endregion

}
