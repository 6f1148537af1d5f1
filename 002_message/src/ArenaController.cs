/*
 * Drives the arena screen. On open it wires window buttons and arena module callbacks, then
 * FreshView builds a rank-sorted list of the matched opponents plus the player, finds the player's
 * index and sends it to the window with rank, honor and first-rank reward data. Selection moves by
 * item taps or left/right swipes and is kept in curSelectIndex, which the fight button uses to
 * pick the opponent. Server replies come back through the module callbacks, which open the
 * ranking, report, player-info or loading views; OnCloseView unhooks them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaController : GameUIController
{
	//当前玩家在准入濒临中的下标
	private int selfIndex = 0;  

	//当前选择濒临玩家的下标
	private int curSelectIndex;

	//当前将要胜利后的排名
	private int afterWinRanking = 0;

	/// <summary>
	/// Rebuilt on every refresh; selfIndex, curSelectIndex and the window's item indices all point
	/// into this list.
	/// </summary>
	private List<ArenaUserPreShowInfo> mTotalArenaUserInfos = new List<ArenaUserPreShowInfo>();

	/// <summary>
	/// When positive, FreshView shows a rank-up tip with this value once and then resets it to 0.
	/// </summary>
	public int AfterWinRanking
	{
		get
		{
			return afterWinRanking;
		}

		set
		{
			afterWinRanking = value;
		}
	}

	#region override method	
	protected override void OnOpenView()
	{
		// The menu's close action returns to the lobby main view.
		ShowMenu(true, OnCloseThis);

		IUser userMgr = GetGameModule<IUser>();
		UserInfo userInfo = userMgr.mUserInfo;

		IArena arenaMgr = GetGameModule<IArena>();
		
		ArenaWindow window = GameView<ArenaWindow>();
		
		EventDelegate.Set(window.ruleBtn.onClick, OnOpenRuleWindowHanlder);
		EventDelegate.Set(window.formationBt.onClick, OnOpenFormationHandler);
		EventDelegate.Set(window.rankBt.onClick, OnOpenArenaRankHandler);
		EventDelegate.Set(window.arenaInfoBt.onClick, OnOpenArenaInfoHandler);
		EventDelegate.Set(window.honorShopBt.onClick, OnOpenHonorShopHandler);
		EventDelegate.Set(window.fightBt.onClick, OnStartArenaFightHandler);

		window.arenaItemSelectOneComp.onSeletItemTriggerHandler = SelectArenaItemHandler;
		window.gesture.showDirectionHandler = DragChange;

		// Module callbacks are assigned with =, replacing any earlier handler, and are removed
		// with -= in OnCloseView.
		arenaMgr.mOnStartArenaChallengeCB = OnStartArenaChallengeHandler;
		arenaMgr.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
		arenaMgr.mOnQueryArenaRankCB = OnQueryArenaRank;
		arenaMgr.mOnQueryArenaLogCB = OnQueryArenaLog;
		FreshView();
		
	}

	private void FreshView()
	{
		IUser userMgr = GetGameModule<IUser>();
		UserInfo userInfo = userMgr.mUserInfo;
		
		IArena arenaMgr = GetGameModule<IArena>();
		
		ArenaWindow window = GameView<ArenaWindow>();

		int gold = 0;		
		int firstRanking = FirstRankAndRewardGold(out gold);

		window.SetData(GetArenaUserInfosWithSelf(), arenaMgr.mRank, 
		               userInfo.mHonor, selfIndex, userInfo.mId, arenaMgr.mHighestRank, firstRanking, gold,
		               arenaMgr.mDoubleBeginTime,arenaMgr.mDoubleEndTime);
		// The initial selection is the entry just above the player (a better rank, since the list
		// is sorted ascending), or the player when at the top: selfIndex 3 selects 2.
		window.arenaItemSelectOneComp.selectIndex = selfIndex;
		if (selfIndex != 0)
		{
			window.arenaItemSelectOneComp.selectIndex = selfIndex - 1;
		}
		
		SelectArenaItemHandler(selfIndex == 0 ? selfIndex : selfIndex - 1);

		if(AfterWinRanking > 0)
		{
			ShowMessageTip( string.Format( LanguageMgr.languageData.arena_rankUp, AfterWinRanking ) );
			AfterWinRanking = 0;
		}
		
	}

	/// <summary>
	/// Finds the reward bracket holding the highest rank and returns the previous bracket's end
	/// rank with its gold, as the next reachable milestone. With brackets 1-10, 11-50 and 51-100,
	/// highest rank 30 gives 10 and the 1-10 gold; a rank in the first bracket gives -1 for both; a
	/// rank in no bracket, such as 500, gives the last bracket's begin rank 51 and its gold. The
	/// list is taken as ordered, and it must hold at least one bracket, since j - 1 is -1 on an
	/// empty list.
	/// </summary>
	private int FirstRankAndRewardGold(out int gold)
	{
		IArena arenaMgr = GetGameModule<IArena>();
		int highestRank = arenaMgr.mHighestRank;
		
		List<ArenaFirstRankRewardTemplate> firstRankInfos = arenaMgr.mFirstRewards;
		ArenaFirstRankRewardTemplate ranking;

		int j = 0;
		for(j = 0; j < firstRankInfos.Count; j++)
		{
			ranking = firstRankInfos[j];

			if(highestRank >= ranking.mBeginRank && highestRank <= ranking.mEndRank)
			{
				//如果一次都没挑战过，是没有奖励统计
				if(j == 0)
				{
					gold = -1;
					return -1;
				}
				else
				{
					ranking = firstRankInfos[j - 1];
					
					gold = ranking.mRewardGold;
					return ranking.mEndRank;
				}
			}
		}
		
		ranking = firstRankInfos[j - 1];
		
		gold = ranking.mRewardGold;
		return ranking.mBeginRank;	
	}

	/// <summary>
	/// Copies the opponents, appends the player, sorts by rank ascending and finds the player again
	/// by reference, so selfIndex matches the sorted order.
	/// </summary>
	private List<ArenaUserPreShowInfo> GetArenaUserInfosWithSelf()
	{
		mTotalArenaUserInfos.Clear();

		IArena arenaMgr = GetGameModule<IArena>();
		ArenaUserPreShowInfo selfInfo = arenaMgr.CreateSelfArenaUserPreShowInfo();

		int infoCount = arenaMgr.mArenaRankMatchOppsList.Count;
		for(int i = 0; i < infoCount; i++)
		{
			ArenaUserPreShowInfo oppsInfo = arenaMgr.mArenaRankMatchOppsList[i];
			mTotalArenaUserInfos.Add(oppsInfo);
		}

		mTotalArenaUserInfos.Add(selfInfo);
		mTotalArenaUserInfos.Sort(new ArenaUserPreShowInfoCompare());

		selfIndex = mTotalArenaUserInfos.IndexOf(selfInfo);
		return mTotalArenaUserInfos;
	}

	/// <summary>
	/// Starts from the main card and takes any other general with strictly higher quality, so on a
	/// tie the earlier one stays.
	/// </summary>
	private GeneralsTemplate GetHighestGeneralsCardTemplate(ArenaUserPreShowInfo info)
	{
		int count = info.mOtherGeneralTemplate.Count;

		GeneralsTemplate mainGenralInfo = info.mMainCard;
		for(int i = 0; i < count; i++)
		{
			GeneralsTemplate generalInfo = info.mOtherGeneralTemplate[i];
			if(generalInfo.mQua > mainGenralInfo.mQua)
			{
				mainGenralInfo = generalInfo;
			}
		}

		return mainGenralInfo;
	}

	/// <summary>
	/// The last argument tells the window whether the selected entry is the player.
	/// </summary>
	private void SelectArenaItemHandler(int selectIndex)
	{
		curSelectIndex = selectIndex;

		ArenaWindow window = GameView<ArenaWindow>();
		window.SetSelectItem(GetHighestGeneralsCardTemplate(mTotalArenaUserInfos[selectIndex]), selectIndex, mTotalArenaUserInfos[selectIndex].mUserId == GetGameModule<IUser>().mUserInfo.mId);

	}

	/// <summary>
	/// A left swipe moves to the lower index and a right swipe to the higher one, only when the
	/// gesture succeeded and the selection is not already at that end. The component's selectIndex
	/// is read back from curSelectIndex after SelectArenaItemHandler has updated it.
	/// </summary>
	private void DragChange(UIGestureDirection.SwipeDirection direction, bool success)
	{
		ArenaWindow window = GameView<ArenaWindow>();
		switch(direction)
		{
		case UIGestureDirection.SwipeDirection.Left:
			if(success && curSelectIndex != 0)
			{				
				SelectArenaItemHandler(curSelectIndex - 1);
				window.arenaItemSelectOneComp.selectIndex = curSelectIndex;
				window.SetScrollDragAmount(curSelectIndex,2,false);
			}
			break;
		case UIGestureDirection.SwipeDirection.Right:
			if(success && mTotalArenaUserInfos.Count - 1 != curSelectIndex)
			{
			SelectArenaItemHandler(curSelectIndex + 1);
			window.arenaItemSelectOneComp.selectIndex = curSelectIndex;
				window.SetScrollDragAmount(curSelectIndex,2,false);
			}
			break;
		}
	}

	/// <summary>
	/// Detaches the button, selection and module handlers wired in OnOpenView.
	/// </summary>
	protected override void OnCloseView()
	{
		base.OnCloseView();
		
		ArenaWindow window = GameView<ArenaWindow>(); 
		IArena arenaMgr = GetGameModule<IArena>();
		
		EventDelegate.Remove(window.ruleBtn.onClick, OnOpenRuleWindowHanlder);
		EventDelegate.Remove(window.formationBt.onClick, OnOpenFormationHandler);		
		EventDelegate.Remove(window.formationBt.onClick, OnOpenFormationHandler);		
		EventDelegate.Remove(window.rankBt.onClick, OnOpenArenaRankHandler);
		EventDelegate.Remove(window.arenaInfoBt.onClick, OnOpenArenaInfoHandler);
		EventDelegate.Remove(window.honorShopBt.onClick, OnOpenHonorShopHandler);
		EventDelegate.Remove(window.fightBt.onClick, OnStartArenaFightHandler);

		window.arenaItemSelectOneComp.onSeletItemTriggerHandler -= SelectArenaItemHandler;

		arenaMgr.mOnStartArenaChallengeCB -= OnStartArenaChallengeHandler;
		arenaMgr.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
		arenaMgr.mOnQueryArenaRankCB -= OnQueryArenaRank;
		arenaMgr.mOnQueryArenaLogCB -= OnQueryArenaLog;	
	}
	#endregion
	
	#region button event	
	//click rule button
	private void OnOpenRuleWindowHanlder()
	{	
		// Fills the shared rule view with the arena title and text before showing it.
		RuleController ruleController = GetController<RuleController>(GameViewTag.rule);		
		ruleController.title = LanguageMgr.languageData.arena_ArenaIntroduceTittle;
		ruleController.content = LanguageMgr.languageData.arena_ArenaIntroduceContent;		
		ruleController.SetViewActive( true );		
	}

	/// <summary>
	/// Hides the arena while the formation view is open with general changes disabled; closing the
	/// formation view shows the arena again.
	/// </summary>
	private void OnOpenFormationHandler()
	{
		SetViewActive(false);

		FormationController formationController = GetController<FormationController>(GameViewTag.formation);

		formationController.canChangeGeneral = false;
		formationController.SetViewActive(true);
		formationController.OnCloseHandler(delegate 
		{
			SetViewActive(true);
		});
	}

	/// <summary>
	/// Only sends the request; the reply arrives through OnQueryArenaRank.
	/// </summary>
	private void OnOpenArenaRankHandler()
	{
		IArena arenaMgr = GetGameModule<IArena>();

		arenaMgr.SendQueryArenaRankRequest();
	}

	/// <summary>
	/// Only sends the request; the reply arrives through OnQueryArenaLog.
	/// </summary>
	public void OnOpenArenaInfoHandler()
	{
		IArena arenaMgr = GetGameModule<IArena>();
		
		arenaMgr.SendQueryArenaLogRequest();
	}

	/// <summary>
	/// On success shows the target's details in the player-info view, otherwise the error as a
	/// message tip.
	/// </summary>
	private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
	{
		if(errorCode == (int)ErrorCode.OperateSucess)
		{
			PlayerInfoController controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);

			controller.pvpTargetUserInfo = info;
			controller.SetViewActive(true);
		}
		else
		{
			this.ProcessErrorCode(errorCode, GameUIController.ShowMessageType.messageTip);
		}
	}

	private void OnQueryArenaRank(int errorCode, System.Collections.Generic.List<ArenaRankPreShowInfo> infos)
	{
		if(errorCode == (int)ErrorCode.OperateSucess)
		{
			ArenaRankingController controller = GetController<ArenaRankingController>(GameViewTag.ArenaRanking);
			
			controller.RinkingInfos = infos;

			controller.SetViewActive(true);
		}
		else
		{
			this.ProcessErrorCode(errorCode, GameUIController.ShowMessageType.messageTip);
		}
	}

	private void OnQueryArenaLog(int errorCode, System.Collections.Generic.List<ArenaLogInfo> log)
	{
		if(errorCode == (int)ErrorCode.OperateSucess)
		{
			// The current state's parameter must be a LobbyStateParam, since the as-cast gives
			// null otherwise; the log and the report view tag are stored on it.
			LobbyStateParam param = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as LobbyStateParam;
			param.mArenaLogInfo = log;
			param.ViewTag = GameViewTag.ArenaReport;
			ArenaReportController controller = GetController<ArenaReportController>(GameViewTag.ArenaReport);
			controller.Logs = log; 
			controller.SetViewActive(true);
		}
		else
		{
			this.ProcessErrorCode(errorCode, GameUIController.ShowMessageType.messageTip);
		}
	}

	/// <summary>
	/// Puts the lobby menu's shop query state back to normal before asking for arena shop data.
	/// </summary>
	private void OnOpenHonorShopHandler()
	{
		LobbyMenuController ctrl = this.GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
		ctrl.queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
		
		IShop shopMgr = this.GetGameModule<IShop>();
		shopMgr.SendQueryShopBuyInfoRequest(ShopType.ST_Arena);
	}


	private void OnStartArenaFightHandler()
	{
		IUser userMgr = GetGameModule<IUser>();
		// A challenge needs at least 2 endurance; below that the buy-endurance confirmation opens
		// instead.
		if(userMgr.mUserInfo.mEndurance >= 2)
		{
			IArena arenaMgr = GetGameModule<IArena>();
			arenaMgr.SendStartArenaChallengeRequest(mTotalArenaUserInfos[curSelectIndex]);
		}else
		{
			ShopLogicController shopLogicCtl = this.GetController<ShopLogicController>(GameViewTag.shopLogic);
			shopLogicCtl.OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEndurance, true, 0);
		}
	}
	#endregion

	#region event callback	
	/// <summary>
	/// Success switches to the loading state with the match parameters; on failure the error is
	/// shown and the view is rebuilt.
	/// </summary>
	private void OnStartArenaChallengeHandler(int errCode, MatchStateParam param)
	{
		if( errCode == (int)ErrorCode.OperateSucess )
		{
			GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
		}
		else
		{
			ProcessErrorCode(errCode, GameUIController.ShowMessageType.messageTip);
			FreshView();	
		}
	}

	/// <summary>
	/// Hides the arena and shows the lobby main view.
	/// </summary>
	private void OnCloseThis()
	{
		SetViewActive(false );
		LobbyMainController lbmController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
		lbmController.SetViewActive(true);
	}
	#endregion
}

/// <summary>
/// Orders entries by mRank ascending, so rank 1 comes first.
/// </summary>
class ArenaUserPreShowInfoCompare : IComparer<ArenaUserPreShowInfo>
{
	public int Compare(ArenaUserPreShowInfo x, ArenaUserPreShowInfo y)
	{
		return x.mRank.CompareTo(y.mRank);
	}
}
