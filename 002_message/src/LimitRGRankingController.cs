/*
 * Opens the ranking popup with the list set through RinkingInfos beforehand, plus the user's rank
 * and score from the limit-refresh module. A head click in a row sends a player-info query for
 * that id. The module's reply callback, installed on open and removed on close, opens the player
 * info view on success. Closing through the button hides the view and then calls onCloseHandler if
 * it is set.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LimitRGRankingController : GameUIController
{
    public UIVoidDelegate onCloseHandler;

    List<LimitRefreshScoreRank> mRinkingInfos;
    public List<LimitRefreshScoreRank> RinkingInfos { set { mRinkingInfos = value; } }

    protected override void OnCloseView()
    {
        CoverMask(false);

        ILimitRefresh limitRefreshModule = GetGameModule<ILimitRefresh>();
        limitRefreshModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;

        LimitRGRankingWindow ui = GameView<LimitRGRankingWindow>();
        EventDelegate.Remove(ui.closeBtn.onClick, CloseThis);

        ui.Dispose(OnClickItemHeadandler);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        ILimitRefresh limitRefreshModule = GetGameModule<ILimitRefresh>();
        // Assigned with =, so this replaces any handler already on the callback; OnCloseView
        // removes it again with -=.
        limitRefreshModule.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;

        LimitRGRankingWindow ui = GameView<LimitRGRankingWindow>();
        EventDelegate.Set(ui.closeBtn.onClick, CloseThis);

        // mRinkingInfos must be set before the view opens, since the window reads its Count.
        ui.SetData(mRinkingInfos, limitRefreshModule.mCurRefreshGeneral.mRank, limitRefreshModule.mCurRefreshGeneral.mScore, GetGameModule<IUser>().mUserInfo.mId, OnClickItemHeadandler);
    }

    void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        if (errorCode == 0)
        {
            PlayerInfoController _controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            _controller.pvpTargetUserInfo = info;
            _controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode);
        }
    }

    void OnClickItemHeadandler(long cardID)
    {
        GetGameModule<ILimitRefresh>().SendQueryRankPlayerInfoRequest(cardID);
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
