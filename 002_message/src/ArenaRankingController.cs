/*
 * Drives the arena ranking popup. On open it hooks this controller's handlers into the arena
 * module and the window. It then fills the window with the ranking list, the current user's reward
 * for their rank and a head-click callback. The window has two tabs, and the lucky-rank data for
 * the second tab is fetched from the arena module only when that tab is chosen; hadLuckyInfos
 * records that the data arrived. Clicking a row's head asks the module for that user's details,
 * and the reply opens the player info view. On close the handlers are unhooked and the window
 * releases the head-click callback from its rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaRankingController : GameUIController
{
	public UIVoidDelegate onCloseHandler;
	
	/// <summary>
	/// Set only by a successful lucky-rank reply and cleared on close, so after each opening the
	/// lucky data is requested again until one request succeeds.
	/// </summary>
	private bool hadLuckyInfos = false;
	private List<GeneralsCard> cards = null;
	private List<ArenaRankPreShowInfo> mRinkingInfos = null;
	
	/// <summary>
	/// Write-only; it must be set before the view opens, because OnOpenView passes it straight to
	/// the window.
	/// </summary>
	public List<ArenaRankPreShowInfo> RinkingInfos
	{
		set { mRinkingInfos=value; }
	}
	
	#region override method
	
	protected override void OnCloseView()
	{
		CoverMask(false);
		
		hadLuckyInfos = false;
		
		IArena arenaModule = GetGameModule<IArena>();
		arenaModule.mOnQueryArenaLuckyRankCB -= OnQueryArenaLuckyRank;
		arenaModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
		
		ArenaRankingWindow arenaRankingWindow = GameView<ArenaRankingWindow>();
		EventDelegate.Remove(arenaRankingWindow.closeBtn.onClick, OnCloseView);
		arenaRankingWindow.menuComp.onSeletItemTriggerHandler -= OnSelectMenuItemHandler;
		arenaRankingWindow.Dispose(OnClickItemHeadandler);
	}

	protected override void OnOpenView()
	{
		CoverMask(true);
		
		IArena arenaModule = GetGameModule<IArena>();
		// Plain assignment rather than +=, so while this view is open any earlier subscriber to
		// these module callbacks is replaced.
		arenaModule.mOnQueryArenaLuckyRankCB = OnQueryArenaLuckyRank;
		arenaModule.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
		
		ArenaRankingWindow arenaRankingWindow = GameView<ArenaRankingWindow>();
		EventDelegate.Add(arenaRankingWindow.closeBtn.onClick, CloseThis);
		arenaRankingWindow.menuComp.onSeletItemTriggerHandler = OnSelectMenuItemHandler;
		arenaRankingWindow.SetData(mRinkingInfos, arenaModule.GetArenaReward(arenaModule.mRank), GetGameModule<IUser>().mUserInfo.mId, 
			OnClickItemHeadandler);
		
		// Opens on the ranking tab; the setter also moves the tab selection to match.
		arenaRankingWindow.IsRanking=true;
	}
	#endregion
	
	private void OnQueryArenaLuckyRank(int errorCode, List<ArenaLuckyUserInfo> pre, List<ArenaLuckyUserInfo> cur)
	{
		if (errorCode == 0)
        {
			hadLuckyInfos = true;
			
            ArenaRankingWindow arenaRankingWindow = GameView<ArenaRankingWindow>();
			// On success the lucky lists are shown and the window switches to the lucky tab; on
			// failure the tab stays as it was and an error tip appears instead.
			arenaRankingWindow.SetData(pre,cur,GetGameModule<IUser>().mUserInfo.mId);
			arenaRankingWindow.IsRanking=false;
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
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
	
	private void OnSelectMenuItemHandler(int curMenuIndex)
	{
		ArenaRankingWindow arenaRankingWindow = GameView<ArenaRankingWindow>();
		// Example: choosing index 1 before any lucky data has arrived sends a request and leaves
		// the tab switch to OnQueryArenaLuckyRank; choosing index 1 after the data arrived, or
		// index 0, only toggles the panels.
		if (curMenuIndex != 0 && !hadLuckyInfos)
        {
			GetGameModule<IArena>().SendQueryArenaLuckyRankRequest();
        }
		else{
		
        	arenaRankingWindow.IsRanking=curMenuIndex==0;
		}
	}
	
	private void OnClickItemHeadandler(ArenaRankPreShowInfo card)
	{
		 GetGameModule<IArena>().SendQueryUserDetialInfoRequest(card.mUserId);
	}
	
	private void CloseThis()
	{
		// Hides the view first, then calls onCloseHandler if one was set.
		this.SetViewActive(false);
		if(onCloseHandler!=null)
			onCloseHandler();
	}
}
