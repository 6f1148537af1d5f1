/*
 * Drives the arena report view: it sorts the log list and hands it to the window together with two
 * click handlers. A row click starts that fight's replay through the arena module. A head click
 * requests the opponent's details, and the reply opens the player info view. Closing hides the
 * mask, unhooks the detail callback and removes the handlers from the rows.
 */
using System.Collections.Generic;
using UnityEngine;


public class ArenaReportController : GameUIController {
	
	//竞技场日志列表
    private List<ArenaLogInfo> mLogs;

    /// <summary>
    /// Write-only; it must be set before the view opens.
    /// </summary>
    public List<ArenaLogInfo> Logs
    {
        set { mLogs = value; }
    }
	
	#region override

	protected override void OnCloseView()
	{
		CoverMask(false);
		
		IArena arenaModule = GetGameModule<IArena>();
		arenaModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
		
		ArenaReportWindow ui = GameView<ArenaReportWindow>();
		EventDelegate.Remove(ui.closeBtn.onClick, OnCloseView);
		
		ui.Dispose(OnClickItemHandler,OnClickItemHeadHandler);
	}

	protected override void OnOpenView()
	{
		CoverMask(true);
		
		IArena arenaModule = GetGameModule<IArena>();
		// Assigned rather than added, so it replaces any other subscriber to the detail reply
		// while this view is open.
		arenaModule.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
		
		ArenaReportWindow arenaReportWindow = GameView<ArenaReportWindow>();
		EventDelegate.Add(arenaReportWindow.closeBtn.onClick, CloseThis);

		if(mLogs == null){
			LogWrapper.LogDebug("AreaReport mLogs is null");
		}
		// Sorts in place by mFightTime in descending order, so the newest fight comes first.
		mLogs.Sort((ArenaLogInfo x, ArenaLogInfo y) =>
				   {
			return y.mFightTime.CompareTo(x.mFightTime);
		});
		arenaReportWindow.SetData(mLogs, OnClickItemHandler, OnClickItemHeadHandler);

		
	}
	#endregion
	
	
	private void OnClickItemHandler(ArenaLogInfo info)
	{
		GetGameModule<IArena>().SendStartPlayReplay(info.mReplayId);

	}
	
	private void OnClickItemHeadHandler(ArenaLogInfo info)
	{
		GetGameModule<IArena>().SendQueryUserDetialInfoRequest(info.mUserId);
	}
	
	private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
	{
		if (errorCode == 0)
        {
            PlayerInfoController controller = this.GetController<PlayerInfoController>(GameViewTag.playerInfo);
            controller.pvpTargetUserInfo = info;
            controller.SetViewActive(true);		
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
	}
	
	private void CloseThis()
	{
			this.SetViewActive(false);
	}
}
