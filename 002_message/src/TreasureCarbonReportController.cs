/*
 * Shows the snatch battle log list, newest first. Clicking a row asks for its replay, and clicking
 * an opponent's head asks the IArena module for that player's details. The reply then opens the
 * player info view. The arena callback is assigned on open and removed on close.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 图录-碎片合成-战报窗口控制器
/// </summary>
public class TreasureCarbonReportController : GameUIController
{
    public List<SnatchTreasureLogInfo> logs;

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        base.OnOpenView();
        IArena arena = GetGameModule<IArena>();
        arena.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
        TreasureCarbonReportWindow tcrw = GameView<TreasureCarbonReportWindow>();
        // Sorts the list handed in by the caller in place, in descending fight time.
        logs.Sort((x, y) => y.mFightTime.CompareTo(x.mFightTime));
        tcrw.SetData(logs, onClickItem, onClickHeadItem);
        EventDelegate.Set(tcrw.closedBtn.onClick, CloseThis);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        IArena arena = GetGameModule<IArena>();
        arena.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
        TreasureCarbonReportWindow tcrw = GameView<TreasureCarbonReportWindow>();
        EventDelegate.Remove(tcrw.closedBtn.onClick, CloseThis);
        // Passes the same handlers to the window so every pooled row can detach them.
        tcrw.Destroy(onClickItem, onClickHeadItem);
    }

    private void onClickItem(SnatchTreasureLogInfo log)
    {
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        snatch.SendStartReplayRequest(log.mReplayId);
    }

    private void onClickHeadItem(SnatchTreasureLogInfo log)
    {
        IArena arena = GetGameModule<IArena>();
        arena.SendQueryUserDetialInfoRequest(log.mUserId);
    }

    private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        if (errorCode == 0)
        {
            PlayerInfoController pic = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            pic.pvpTargetUserInfo = info;
            pic.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    public void SetSaveData(TreasureFormula formula, TreasureItem piece)
    {
        mFormula = formula;
        mPiece = piece;
    }

    private TreasureFormula mFormula;
    private TreasureItem mPiece;

    private void CloseThis()
    {
        SetViewActive(false);
    }
}
