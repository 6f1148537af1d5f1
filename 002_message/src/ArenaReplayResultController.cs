/*
 * Shows the result screen after an arena replay and sends the player back to the arena or its
 * report log. RegistCallback hooks the replay-end callback. When a replay ends successfully, the
 * result data goes to the arenaReplayResult controller, which is then opened. OnOpenView passes
 * that data to the window along with the quality of both main cards. The back button switches to
 * the lobby state with a view tag chosen from matchType, the replay button plays the replay again,
 * and UnRegistCallback removes the hook.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaReplayResultController : GameUIController {
	
	private bool mWin;
    private string mSelfName;
    private int mSelfPower;    
    private string mTargetName;
    private int mTargetPower;
	
	/// <summary>
	/// Quality of the opponent's main card, taken from awayQua in the replay-end report.
	/// </summary>
	private int targerQua;
	
	private MatchType mMatchType;
	
	protected override void OnOpenView()
	{
	    CoverMask(true);
		ArenaReplayResultWindow arenaReplayResultWindow= GameView<ArenaReplayResultWindow>();
		EventDelegate.Set(arenaReplayResultWindow.backBt.onClick, OnGoBackToArenaHandler);
		EventDelegate.Set(arenaReplayResultWindow.replayBt.onClick, OnReplayHandler);
		
		arenaReplayResultWindow.SetData(mWin, mSelfName, mSelfPower, mTargetName, mTargetPower, 
			GetGameModule<IUser>().mUserInfo.mMainGeneralsCard.mQua, targerQua);
	}
	
	protected override void OnCloseView ()
    {
        CoverMask(false);
        base.OnCloseView();
		
		ArenaReplayResultWindow arenaReplayResultWindow= GameView<ArenaReplayResultWindow>();
		EventDelegate.Remove(arenaReplayResultWindow.backBt.onClick, OnGoBackToArenaHandler);
		EventDelegate.Remove(arenaReplayResultWindow.replayBt.onClick, OnReplayHandler);
    }
	
	public void RegistCallback()
	{
		LogWrapper.LogDebug("mMatchType"+mMatchType);
		
		// Assigned rather than added, so it replaces any other replay-end subscriber.
		GetGameModule<IArena>().mOnReplayEndCB = OnFinishArenaReplayHandler;
	}
	
	public void UnRegistCallback()
	{
		GetGameModule<IArena>().mOnReplayEndCB -= OnFinishArenaReplayHandler;
	}
	
	private void OnFinishArenaReplayHandler(int ret_code,bool win,int homeQua, string homeName,int homePower, 
		  int awayQua, string awayName,int awayPower)
	{
		
		
		// A ret_code of 0 means success; any other code is shown as a message tip.
		if(ret_code == 0)
		{
			LogWrapper.LogInfo("弹出重播竞技场结算！");
			
			targerQua=awayQua;
			
			// The home side is passed as self and the away side as target.
			ArenaReplayResultController controller = this.GetController<ArenaReplayResultController>(GameViewTag.arenaReplayResult);
            controller.SetShowData(win,homeName,homePower,awayName,awayPower);
            controller.SetViewActive(true);
		}
		else
		{
			this.ProcessErrorCode(ret_code,ShowMessageType.messageTip);
		}
	}
	
	public void SetShowData(bool win,string selfName,int selfPower,string targetName,int targetPower)
	{
		mWin = win;
		mSelfName = selfName;
		mSelfPower = selfPower;
		mTargetName = targetName;
		mTargetPower = targetPower;
	}
	
	private void OnGoBackToArenaHandler()
	{
		LobbyStateParam newStateParam = new LobbyStateParam();
				
		// Replays from the log return to the report view with the module's current log info, and
		// challenge replays return to the arena view. Any other match type switches to the lobby
		// with ViewTag left at its default.
		switch(mMatchType)
		{
			case MatchType.MT_ReplayArenaLog:
				newStateParam.ViewTag = GameViewTag.ArenaReport;
				newStateParam.mArenaLogInfo = GetGameModule<IArena>().mArenaLogInfo;
				break;
			case MatchType.MT_ReplayArenaChallenge:
				newStateParam.ViewTag = GameViewTag.arena;
				break;
			default:
				break;
		}
		
		GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, newStateParam);
	}
	
	private void OnReplayHandler()
	{
		GetGameModule<IReplay>().PlayAgain();
	}
	
	/// <summary>
	/// Write-only; it is set before the view opens so the back button knows which view to return
	/// to.
	/// </summary>
	public MatchType matchType
    {
        set { mMatchType = value; }
    }
}
