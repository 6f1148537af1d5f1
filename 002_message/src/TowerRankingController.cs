/*
 * Controls the tower ranking popup. The ranking list must be set through RinkingInfos before
 * opening; opening then registers the tower module's user-query callback, wires the close button
 * and fills the window with the list, own best floor, rank and user id. Clicking a player's head
 * sends a detail query whose reply opens the player info view. Closing undoes the callback, button
 * and item hooks.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerRankingController : GameUIController {
    public UIVoidDelegate onCloseHandler;

    List<TowerFloorRank> mRinkingInfos;

    /// <summary>
    /// Write-only; the list is read only when the view opens.
    /// </summary>
    public List<TowerFloorRank> RinkingInfos
    {
        set { mRinkingInfos = value; }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        ITower towerModule = GetGameModule<ITower>();
        towerModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
        TowerRankingWindow rankingWindow = GameView<TowerRankingWindow>();
        EventDelegate.Remove(rankingWindow.closeBtn.onClick, CloseThis);
        rankingWindow.Dispose(OnClickItemHeadandler);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        ITower towerModule = GetGameModule<ITower>();
        // Plain assignment replaces any callback already on the module rather than adding to it.
        towerModule.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
        TowerRankingWindow rankingWindow = GameView<TowerRankingWindow>();
        EventDelegate.Set(rankingWindow.closeBtn.onClick, CloseThis);
        rankingWindow.SetData(mRinkingInfos, towerModule.mHistoryFloorNum, towerModule.mRank, GetGameModule<IUser>().mUserInfo.mId, OnClickItemHeadandler);
    }

    void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        // Error code 0 opens the player info view with the returned details; any other code shows
        // a message tip.
        if (errorCode == 0)
        {
            PlayerInfoController controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            controller.pvpTargetUserInfo = info;
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    void OnClickItemHeadandler(TowerFloorRank card)
    {
        ITower towerModule = GetGameModule<ITower>();
        towerModule.SendQueryUserDetialInfoRequest(card.mUserId);
    }

    void CloseThis()
    {
        SetViewActive(false);

        if (onCloseHandler != null)
            onCloseHandler();
    }
}
