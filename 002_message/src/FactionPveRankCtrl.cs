/*
 * Runs the faction PVE ranking window. Opening covers the screen and fills the window from
 * rankInfos, the module's own rank and score, and the user id, and hooks a head-click handler. A
 * head click asks the module for that player's details, and the reply opens the player info view
 * or shows an error tip. Closing removes the mask, the exit listener and the module callback.
 * Callers set rankInfos and the optional onCloseHandler before opening.
 */
using System.Collections.Generic;

public class FactionPveRankCtrl : GameUIController
{
    private FactionPveRankWnd ui;
    private IFactionDuplicate factionPveModule;

    public UIVoidDelegate onCloseHandler;

    public List<FactionDuplicateRank> rankInfos = new List<FactionDuplicateRank>();

    protected override void OnOpenView()
    {
        base.OnOpenView();

        CoverMask(true);

        ui = GameView<FactionPveRankWnd>();

        factionPveModule = GetGameModule<IFactionDuplicate>();
        // The module reports detail replies through this callback, so it must be in place before
        // any head click sends a request.
        factionPveModule.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;

        EventDelegate.Set(ui.btExit.onClick, OnClickExit);

        // A null list is replaced by an empty one, so the window shows its no-rank notice instead
        // of reading a missing list.
        if (rankInfos == null)
        {
            rankInfos = new List<FactionDuplicateRank>();
        }

        ui.SetData(rankInfos, factionPveModule.mRank, factionPveModule.mPersonScore, GetGameModule<IUser>().mUserInfo.mId, OnClickItemHeadandler);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        ui.Dispose(OnClickItemHeadandler);

        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);

        factionPveModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
        factionPveModule = null;

        ui = null;
        base.OnCloseView();
    }

    private void OnClickItemHeadandler(FactionDuplicateRank info)
    {
        factionPveModule.SendQueryPlayerDetailInfoRequest(info.mUserId);
    }

    private void OnClickExit()
    {
        // The view is hidden first, then the caller is told, if it set a handler.
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        // Success opens the player info view with the returned data; any other code goes to the
        // shared error tip.
        if (errorCode == (int)ErrorCode.OperateSucess)
        {
            var ctrl = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            ctrl.pvpTargetUserInfo = info;
            ctrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }
}
