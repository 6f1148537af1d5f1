/*
 * Runs the draw-choice pane. On open it masks the screen, wires the window's item click and close
 * button, subscribes to the draw-result callback and fills the window with the draw info, the
 * diamond count and the first-ten flag. A click becomes a draw request if its cost check passes;
 * otherwise a lack-of-gold tip is shown. Any draw result closes the pane, and OnCloseView removes
 * the bindings made on open.
 */
using System.Collections.Generic;

public class RefreshGeneralSelectController : GameUIController
{
    public RefreshGeneral mRefreshGeneral;

    protected override void OnOpenView()
    {
        this.CoverMask(true, null);
        var window = this.GameView<RefreshGeneralSelectWindow>();
        window.onClickRefreshItem = OnClickRefreshItem;
        EventDelegate.Set(window.closedBtn.onClick, new EventDelegate.Callback(OnClosedHandler));
        IRefreshGeneral refreshGeneralModel = this.GetGameModule<IRefreshGeneral>();
        refreshGeneralModel.mOnRefreshGeneralCB += OnRefreshGeneralResult;
        window.SetData(this.mRefreshGeneral, this.GetGameModule<IUser>().mUserInfo.mDiamond, this.GetGameModule<IRefreshGeneral>().mHasFirstTenRefresh);
    }

    protected override void OnCloseView()
    {
        this.CoverMask(false, null);
        base.OnCloseView();
        RefreshGeneralSelectWindow window = this.GameView<RefreshGeneralSelectWindow>();
        window.onClickRefreshItem -= OnClickRefreshItem;
        EventDelegate.Remove(window.closedBtn.onClick, new EventDelegate.Callback(OnClosedHandler));
        IRefreshGeneral refreshGeneralModel = this.GetGameModule<IRefreshGeneral>();
        refreshGeneralModel.mOnRefreshGeneralCB -= OnRefreshGeneralResult;
    }

    private void OnClosedHandler()
    {
        this.SetViewActive(false);
    }

    private void OnClickRefreshItem(RefreshGeneral info, RefreshGeneralType refreshType)
    {
        // The multi option is matched on the clicked type and charges mMultiCostGold. The single
        // option is matched on the info's own type, checks the free timer first and sends a cost
        // of 0 when the draw is free.
        if (refreshType == RefreshGeneralType.RGT_High_Level_Multi)
        {
            if (this.GetUserCoin() >= info.mMultiCostGold)
            {
                var refreshGeneralModel = this.GetGameModule<IRefreshGeneral>();
                refreshGeneralModel.SendRefreshGeneralRequest(refreshType, -1, info.mMultiCostGold);
            }
            else
            {
                this.ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
        }
        else if (info.mType == RefreshGeneralType.RGT_High_Level)
        {
            if (info.mFreeTime <= TimeUtil.GetNowUnixTicks())
            {
                var refreshGeneralModel = this.GetGameModule<IRefreshGeneral>();
                refreshGeneralModel.SendRefreshGeneralRequest(refreshType, -1, 0);
            }
            else if (this.GetUserCoin() >= info.mCostGold)
            {
                var refreshGeneralModel = this.GetGameModule<IRefreshGeneral>();
                refreshGeneralModel.SendRefreshGeneralRequest(refreshType, -1, info.mCostGold);
            }
            else
            {
                this.ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
        }
    }

    private int GetUserCoin()
    {
        // Casts the user's diamond total to int for the cost comparisons above.
        return (int)this.GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    private void OnRefreshGeneralResult(int error_code, RefreshGeneralType draw_type, List<ResourceRewardInfo> draws, int rewar_silver)
    {
        // Closes on every result whatever the error code, so a failed draw also dismisses the
        // pane.
        this.OnClosedHandler();
    }
}
